namespace Chrome_Search_Importer
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// One anchor of a Del.icio.us bookmark backup.
    /// </summary>
    public class DeliciousBookmark
    {
        public string Url { get; set; }
        public DateTime DateAdded { get; set; }
        public List<string> Tags { get; set; }
        public string Name { get; set; }
    }
}
