/*
 * Tests Form1 end to end through the same controls a user touches. Each test writes bookmark
 * backups and SQLite Web Data files into its own temporary folder, pastes their paths into the
 * form's text boxes, and then checks the list views and the keywords table. Every form action runs
 * inside Answering, so any modal message box is closed with Yes and its text is added to
 * _Messages, which later asserts search. Reflection reaches the form's private controls and the
 * message box text.
 */
namespace Chrome_Search_Importer.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Data.SQLite;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// Drives Form1 as Program.Main shows it: paths go into its boxes, its buttons are clicked,
    /// and every message box it opens is answered Yes.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// A new folder for each test instance, so files left by one test never reach another.
        /// </summary>
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "csi-tests-" + Guid.NewGuid().ToString("N"));
        readonly Form1 _Form;
        readonly List<string> _Messages = new List<string>();

        public Form1Tests()
        {
            Directory.CreateDirectory(_Dir);
            _Form = new Form1();
            // Showing the form goes through Answering in case loading it opens a message box,
            // which would otherwise block the constructor.
            Answering(_Form.Show);
        }

        public void Dispose()
        {
            _Form.Dispose();
            // A recursive delete also removes any backup copies and error files the form left next
            // to the Web Data file.
            Directory.Delete(_Dir, true);
        }

        T Control<T>(string name)
        {
            // Looks up a private instance field of Form1 by name. A wrong name makes GetField
            // return null, so the test fails with a NullReferenceException.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_Form);
        }

        /// <summary>Runs the action, answering each message box it shows and keeping its text.</summary>
        void Answering(Action action)
        {
            // Remembers boxes already answered, because a box can still be listed as open on the
            // next tick before it has closed.
            var answered = new HashSet<Form>();
            // A Windows Forms timer ticks on this thread only while messages are pumped. That
            // happens during a modal box's own message loop, so ticks fire exactly while the
            // action is blocked on a box. Disposing the timer when the action returns stops it.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1) && answered.Add(f)).ToList())
                    {
                        _Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        // Setting DialogResult on a modal form closes it, and the blocked call
                        // returns Yes.
                        box.DialogResult = DialogResult.Yes;
                    }
                };
                timer.Start();
                action();
            }
        }

        void Paste(string box, string text)
        {
            // Only the text is set. The asserts that follow show the form reads the file as soon
            // as the text changes.
            Answering(() => Control<TextBox>(box).Text = text);
        }

        void Import()
        {
            Answering(() => Control<Button>("btnImport").PerformClick());
        }

        string[] Rows(string list)
        {
            // The first sub-item is the item's own text, so a row comes out as name|keyword|url,
            // the same shape as the Google and Wikipedia constants.
            return Control<ListView>(list).Items.Cast<ListViewItem>()
                .Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
        }

        static void Execute(string webData, string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=" + webData))
            {
                conn.Open();
                using (var command = new SQLiteCommand(sql, conn))
                    command.ExecuteNonQuery();
            }
        }

        /// <summary>A Web Data file made from the stand-in script, then changed by the given SQL.</summary>
        string WebData(string sql = "")
        {
            string webData = Path.Combine(_Dir, "Web Data");
            // The database is always named "Web Data" in the test folder, and opening it creates
            // the file when it is absent.
            Execute(webData, File.ReadAllText("WebData.sql") + sql);
            return webData;
        }

        static string[] Keywords(string webData)
        {
            var rows = new List<string>();
            using (var conn = new SQLiteConnection("Data Source=" + webData))
            {
                conn.Open();
                // Ordering by id shows rows in insertion order, which reveals whether an import
                // updated a row in place or added a new one.
                using (var reader = new SQLiteCommand("SELECT short_name, keyword, url FROM keywords ORDER BY id", conn).ExecuteReader())
                {
                    while (reader.Read())
                        rows.Add(reader.GetString(0) + "|" + reader.GetString(1) + "|" + reader.GetString(2));
                }
            }
            return rows.ToArray();
        }

        string Backup(params string[] anchors)
        {
            string file = Path.Combine(_Dir, "delicious.htm");
            // Writes the Netscape bookmark format with a fixed name, replacing any earlier backup
            // in this folder.
            File.WriteAllText(file, "<!DOCTYPE NETSCAPE-Bookmark-file-1>\n<DL><p>\n" + string.Join("\n", anchors) + "\n</DL><p>\n");
            return file;
        }

        static string Anchor(string url, string tags, string name)
        {
            // TAGS is a comma list. A tag such as shortcut:imdb supplies the keyword imdb.
            return string.Format("<DT><A HREF=\"{0}\" ADD_DATE=\"1200000000\" PRIVATE=\"0\" TAGS=\"{1}\">{2}</A>", url, tags, name);
        }

        string[] BackupFiles()
        {
            // The pattern matches the copies that import leaves beside the Web Data file.
            return Directory.GetFiles(_Dir, "Web Data.ChromeSearchImporter-backup.*");
        }

        /// <summary>
        /// The two rows the script creates, in id order.
        /// </summary>
        const string Google = "Google|google.com|https://www.google.com/search?q={searchTerms}";
        const string Wikipedia = "Wikipedia|wp|https://en.wikipedia.org/w/index.php?search={searchTerms}";

        [Fact]
        public void StartShowsChromesDefaultWebDataPath()
        {
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Google\\Chrome\\User Data\\Default\\Web Data",
                Control<TextBox>("tbWebDataFile").Text);
        }

        [Fact]
        public void ReadingBackupListsFirstQuicksearchOfEachKeyword()
        {
            // Shows four rules: the empty tag between the commas is tolerated, the untagged link
            // is skipped, the second imdb entry loses to the first, and %s becomes {searchTerms}.
            Paste("tbBookmarkFile", Backup(
                Anchor("http://www.imdb.com/find?q=%s", "film,,shortcut:imdb", "IMDb search"),
                Anchor("http://example.com/", "misc", "Not a quicksearch"),
                Anchor("http://imdb.example/?q=%s", "shortcut:imdb", "Second IMDb"),
                Anchor("https://en.wikipedia.org/w/index.php?search=%s", "shortcut:w", "Wikipedia")));
            string[] expected = {
                "IMDb search|imdb|http://www.imdb.com/find?q={searchTerms}",
                "Wikipedia|w|https://en.wikipedia.org/w/index.php?search={searchTerms}" };
            Assert.Equal(expected, Rows("lvwQuicksearches"));

            string missing = Path.Combine(_Dir, "missing.htm");
            Paste("tbBookmarkFile", missing);
            // A missing file reports its path and leaves the rows from the earlier read in place.
            Assert.Contains(_Messages, m => m.Contains(missing));
            Assert.Equal(expected, Rows("lvwQuicksearches"));
        }

        [Fact]
        public void ReadingWebDataListsItsEngines()
        {
            Paste("tbWebDataFile", WebData());
            Assert.Equal(new[] { Google, Wikipedia }, Rows("lvwSearchEngines"));
            Assert.Contains(_Messages, m => m.StartsWith("Finished reading"));
        }

        [Fact]
        public void ClickingKeywordHeaderSortsEitherListByKeyword()
        {
            Paste("tbBookmarkFile", Backup(
                Anchor("http://z.example/?q=%s", "shortcut:zz", "A"),
                Anchor("http://a.example/?q=%s", "shortcut:aa", "B")));
            Paste("tbWebDataFile", WebData("INSERT INTO keywords (short_name, keyword, favicon_url, url) VALUES ('Zeta', 'a', '', 'http://zeta.example/');"));
            // OnColumnClick is protected, so reflection raises the click on column 1, the keyword
            // column.
            MethodInfo click = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (string list in new[] { "lvwQuicksearches", "lvwSearchEngines" })
                click.Invoke(Control<ListView>(list), new object[] { new ColumnClickEventArgs(1) });

            Assert.Equal(new[] { "aa", "zz" }, Rows("lvwQuicksearches").Select(r => r.Split('|')[1]));
            // The inserted Zeta row has keyword a, so it sorts first even though its id is last.
            Assert.Equal(new[] { "a", "google.com", "wp" }, Rows("lvwSearchEngines").Select(r => r.Split('|')[1]));
        }

        [Fact]
        public void ImportOverwritesEngineWithSameKeywordAndInsertsTheOthers()
        {
            string webData = WebData();
            Paste("tbWebDataFile", webData);
            Paste("tbBookmarkFile", Backup(
                Anchor("http://wiki.example/?q=%s", "shortcut:wp", "Wiki"),
                Anchor("http://www.google.com/?q=%s", "shortcut:g", "Google")));
            Import();

            // The wp row keeps its place in id order, so it was rewritten in place. The new g row
            // follows it.
            string[] expected = { Google, "Wiki|wp|http://wiki.example/?q={searchTerms}", "Google|g|http://www.google.com/?q={searchTerms}" };
            Assert.Equal(expected, Keywords(webData));
            Assert.Equal(expected, Rows("lvwSearchEngines"));
            // The single backup copy holds the table as it was before the import.
            Assert.Equal(new[] { Google, Wikipedia }, Keywords(BackupFiles().Single()));
            Assert.Contains(_Messages, m => m.StartsWith("Finished importing"));
        }

        [Fact]
        public void ImportWithMissingFileWritesNothing()
        {
            string webData = WebData();
            string missingBackup = Path.Combine(_Dir, "missing.htm");
            Paste("tbWebDataFile", webData);
            Paste("tbBookmarkFile", missingBackup);
            Import();
            Assert.Contains(_Messages, m => m.Contains("bookmark backup file '" + missingBackup));
            Assert.Equal(new[] { Google, Wikipedia }, Keywords(webData));
            Assert.Empty(BackupFiles());

            string missingWebData = Path.Combine(_Dir, "Missing Web Data");
            Paste("tbBookmarkFile", Backup(Anchor("http://g.example/?q=%s", "shortcut:g", "G")));
            Paste("tbWebDataFile", missingWebData);
            Import();
            Assert.Contains(_Messages, m => m.Contains("Web Data file '" + missingWebData));
            // A missing Web Data path must not be created by opening it.
            Assert.False(File.Exists(missingWebData));
        }

        [Fact]
        public void DatabaseErrorsAreLoggedAndImportRestoresTheFile()
        {
            string errorLog = Path.Combine(Application.StartupPath, "error.log");
            // Deleting the log first means its contents can only come from this test.
            File.Delete(errorLog);
            string noKeywords = Path.Combine(_Dir, "No Keywords");
            // This file has no keywords table, so reading it fails with a database error.
            Execute(noKeywords, "CREATE TABLE other (id INTEGER);");
            Paste("tbWebDataFile", noKeywords);
            Assert.Contains(_Messages, m => m.StartsWith("An error occurred"));
            Assert.Contains("no such table: keywords", File.ReadAllText(errorLog));

            // Without favicon_url, the import fails partway. The file must come back byte for
            // byte, and the backup copy is removed.
            string webData = WebData("ALTER TABLE keywords DROP COLUMN favicon_url;");
            byte[] before = File.ReadAllBytes(webData);
            Paste("tbWebDataFile", webData);
            Paste("tbBookmarkFile", Backup(Anchor("http://wiki.example/?q=%s", "shortcut:wp", "Wiki"), Anchor("http://g.example/?q=%s", "shortcut:g", "Google")));
            Import();
            Assert.Contains(_Messages, m => m.StartsWith("Restoring original"));
            Assert.Equal(before, File.ReadAllBytes(webData));
            Assert.Empty(BackupFiles());
            Assert.Contains("favicon_url", File.ReadAllText(errorLog));

            // In WAL mode, the second statement fails after the first is written to the journal.
            File.Delete(webData);
            // The import first rewrites wp as Wiki. It then inserts Google, whose name is already
            // taken, so the unique index rejects that insert.
            webData = WebData("PRAGMA journal_mode=WAL; CREATE UNIQUE INDEX names ON keywords (short_name);");
            Import();
            // No Paste is needed, because both text boxes still hold the same paths. The table
            // must still equal the original rows.
            Assert.Equal(new[] { Google, Wikipedia }, Keywords(webData));
        }
    }
}
