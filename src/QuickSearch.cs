namespace Chrome_Search_Importer
{
    /// <summary>
    /// A search engine: a bookmark's quicksearch to import, or a row of Chrome's keywords table.
    /// </summary>
    public class QuickSearch
    {
        public string Name { get; set; }
        public string Keyword { get; set; }
        public string Url { get; set; }
    }
}
