namespace Chrome_Search_Importer
{
    using System;
    using System.Text;

    public static class ExceptionExtensions
    {
        /// <summary>
        /// The text of the exception, then that of each inner exception in turn.
        /// </summary>
        public static string Unwind(this Exception ex)
        {
            StringBuilder text = new StringBuilder();
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                text.AppendLine(e.Message);
            }
            return text.ToString();
        }
    }
}
