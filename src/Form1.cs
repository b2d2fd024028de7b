/*
 * Copies search shortcuts from a bookmark backup HTML file into the keywords table of a Chrome Web
 * Data SQLite database. ReadBookmarks parses the backup with a regular expression, keeps bookmarks
 * tagged "shortcut:", and fills _UrlsToImport and the upper list. ReadUrls loads the existing
 * keywords rows into the lower list and into _ExistingUrls. ImportBookmarks asks for confirmation
 * and takes a timestamped copy of the database, then UPDATEs keywords that already exist and
 * INSERTs the rest, copying the backup back if SQLite throws. Both readers skip work when the file
 * name equals the last one read, and a tinted panel covers the form while they run.
 */
namespace Chrome_Search_Importer
{
    using System;
    using System.IO;
    using System.Data;
    using System.Text;
	using System.Drawing;	
	using System.Collections.Generic;
	using System.Windows.Forms;
    using System.Data.SQLite;

	public partial class Form1 : System.Windows.Forms.Form
	{
        /// <summary>
        /// The TextChanged handler is attached in InitializeComponent, so assigning
        /// tbWebDataFile.Text below already runs ReadUrls once.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // set Web Data file to default path
            tbWebDataFile.Text = (System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData)) + "\\Google\\Chrome\\User Data\\Default\\Web Data";
            // The bookmark box is still empty here, which equals the initial _CurBookmarksFileName
            // of "", so this call only toggles the overlay panel.
            ReadBookmarks();
            // Reads again only if the TextChanged-driven read did not record the file name, for
            // example when the default file does not exist.
            ReadUrls();
        }

        private void btnBrowseWebData_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgOpen = new OpenFileDialog();
            // Matches every file, because the default Web Data path has no extension.
            dlgOpen.Filter = "Web Data Files|*.*";
            dlgOpen.InitialDirectory = (System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData)) + "\\Google\\Chrome\\User Data\\Default\\";
            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                tbWebDataFile.Text = dlgOpen.FileName;
            }
            // Choosing a file already ran ReadUrls through TextChanged, so this call usually finds
            // the name unchanged. After Cancel it reads only if the last read never completed.
            ReadUrls();
        }

        private void btnBrowseBookmarks_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgOpen = new OpenFileDialog();
            dlgOpen.Filter = "Del.icio.us bookmark backups (*.htm)|*.htm";
            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                tbBookmarkFile.Text = dlgOpen.FileName;
            }
            ReadBookmarks();
        }

        /// <summary>
        /// Runs on every edit. ReadUrls ignores names that do not exist yet, and it ignores the
        /// name it read last.
        /// </summary>
        private void tbWebDataFile_TextChanged(object sender, EventArgs e)
        {
            ReadUrls();
        }

        private void tbBookmarkFile_TextChanged(object sender, EventArgs e)
        {
            // Runs on every edit. ReadBookmarks shows its not-found message for any name that does
            // not exist yet, including a partly typed path.
            ReadBookmarks();
        }

        /// <summary>
        /// Holds one QuickSearch per distinct keyword from the last parsed backup. ImportBookmarks
        /// writes each entry and shows the count in its confirmation prompt.
        /// </summary>
        List<QuickSearch> _UrlsToImport = new List<QuickSearch>();
        readonly object _UrlsLock = new object();
        /// <summary>
        /// Used as a set of the keywords in Chrome's table; the bool value is always true. It
        /// decides between UPDATE and INSERT during import.
        /// </summary>
        Dictionary<string, bool> _ExistingUrls = new Dictionary<string, bool>();
        /// <summary>
        /// Holds the name of the last Web Data file read in full. Setting it to "" makes the next
        /// ReadUrls read again.
        /// </summary>
        string _CurWebDataFileName = "";
        
        /// <summary>
        /// Holds every regex match from the last backup, including bookmarks without a shortcut
        /// tag.
        /// </summary>
        List<DeliciousBookmark> _Bookmarks = new List<DeliciousBookmark>();
        readonly object _BookmarksLock = new object();
        string _CurBookmarksFileName = "";

        /// <summary>
        /// Parses the backup named in tbBookmarkFile into _Bookmarks. It then derives _UrlsToImport
        /// and the upper list from the bookmarks that carry a shortcut tag.
        /// </summary>
        private void ReadBookmarks()
        {
            lock (_BookmarksLock)
            {
                DisableInterface();
                // Skips parsing when the box still names the file parsed last.
                if (_CurBookmarksFileName != tbBookmarkFile.Text)
                {
                    if (File.Exists(tbBookmarkFile.Text))
                    {
                        // Earlier results are discarded only once a new existing file is about to
                        // be parsed. A missing file leaves them in place.
                        _UrlsToImport.Clear();
                        _Bookmarks.Clear();
                        lvwQuicksearches.Items.Clear();
                        // Reads the whole file into memory. FileMode.Open throws if the file is
                        // gone by the time it is opened.
                        StreamReader df = new System.IO.StreamReader(new System.IO.FileStream(tbBookmarkFile.Text, System.IO.FileMode.Open));
                        string text = df.ReadToEnd();
                        df.Close();
                        var bookmarkRegex = new System.Text.RegularExpressions.Regex(
                            "<A.*?HREF=\"(.*?)\" ADD_DATE=\"(.*?)\" PRIVATE=\"(.*?)\" TAGS=\"(.*?)\".*>(.*?)<",
                            System.Text.RegularExpressions.RegexOptions.None);
                        foreach (System.Text.RegularExpressions.Match m in bookmarkRegex.Matches(text))
                        {
                            if (m.Groups.Count < 6)
                            {
                                MessageBox.Show("Unrecognized Del.icio.us bookmarks backup format");
                                return;
                            }
                            // ADD_DATE is read as seconds after 1970-01-01, so 86400 becomes
                            // 1970-01-02. int.Parse throws on a non-numeric value, and that
                            // exception is not caught here.
                            TimeSpan tFromEpoch = new TimeSpan(0, 0, int.Parse(m.Groups[2].Value));
                            DateTime epoch = new DateTime(1970, 1, 1);
                            // Empty entries are dropped, so "web,,shortcut:x" yields two tags.
                            string[] tags = m.Groups[4].Value.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            _Bookmarks.Add(new DeliciousBookmark()
                            {
                                Url = m.Groups[1].Value,
                                DateAdded = epoch + tFromEpoch,
                                Tags = new List<string>(tags),
                                Name = m.Groups[5].Value
                            });
                        }
                        // The first bookmark with a given keyword wins, and later ones with the
                        // same keyword are skipped, as the upper label says.
                        Dictionary<string, bool> htExists = new Dictionary<string, bool>();
                        foreach (var b in _Bookmarks)
                        {
                            string qsKey;
                            if (HasQuickSearch(b, out qsKey))
                            {
                                if (htExists.ContainsKey(qsKey) == false)
                                {
                                    htExists.Add(qsKey, true);
                                    _UrlsToImport.Add(new QuickSearch() { Name = b.Name, Keyword = qsKey, Url = b.Url.Replace("%s", "{searchTerms}") });
                                    // Builds the row from the element just added, so the list and
                                    // _UrlsToImport keep the same order.
                                    lvwQuicksearches.Items.Add(ListViewItemFromUrl(_UrlsToImport[_UrlsToImport.Count - 1]));
                                }
                            }
                            // This assignment sits inside the loop, so a file with no matching
                            // anchors is not recorded and is parsed again on the next event.
                            _CurBookmarksFileName = tbBookmarkFile.Text;
                        }
                    }
                    else
                    { 
                        MessageBox.Show(string.Format("Specified bookmarks file '{0}' could not be found.", tbBookmarkFile.Text));
                    }
                }
                EnableInterface();
            }
        }
        /// <summary>
        /// Returns the first tag that starts with the case-sensitive prefix "shortcut:", with the
        /// prefix removed. Tags ["web","shortcut:g"] give "g". A bare "shortcut:" still returns
        /// true, with an empty keyword.
        /// </summary>
        static bool HasQuickSearch(DeliciousBookmark b, out string shortcut)
        {
            foreach (string tag in b.Tags)
            {
                if (tag.StartsWith("shortcut:"))
                {
                    shortcut = tag.Substring("shortcut:".Length);
                    return true;
                }
            }
            shortcut = "";
            return false;
        }
        
        /// <summary>
        /// Loads Chrome's keywords table into the lower list and into _ExistingUrls, only when the
        /// file name differs from the last one read; ImportBookmarks clears that name to read again.
        /// ImportBookmarks later uses _ExistingUrls to choose between UPDATE and INSERT.
        /// </summary>
        private void ReadUrls()
        {
            // These instances are replaced inside the try; they only keep the variables non-null
            // for the catch and finally blocks.
            System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand();
            System.Data.SQLite.SQLiteDataAdapter da = new System.Data.SQLite.SQLiteDataAdapter();
            System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection();
            System.Data.DataSet ds = new System.Data.DataSet();
            QuickSearch qs = new QuickSearch();
            // add existing urls to listview first
            bool dbLocked = false;
            lock (_UrlsLock)
            {
                DisableInterface();
                // Nothing is read when the box names the file read last, or when the named file
                // does not exist.
                if (_CurWebDataFileName != tbWebDataFile.Text)
                {
                    if ((System.IO.File.Exists(tbWebDataFile.Text)))
                    {
                        try
                        {
                            // Clearing happens before the database is opened, so a failed open
                            // leaves the lower list empty.
                            _ExistingUrls.Clear();
                            lvwSearchEngines.Items.Clear();
                            // little evil in the file uri
                            conn = new System.Data.SQLite.SQLiteConnection(string.Format("URI=file:{0}", tbWebDataFile.Text));
                            conn.Open();
                            // The rows are read by the column names short_name, keyword and url. A
                            // missing column makes the DataRow indexer throw ArgumentException,
                            // which this catch does not handle.
                            command = new System.Data.SQLite.SQLiteCommand("SELECT * FROM keywords", conn);
                            da = new System.Data.SQLite.SQLiteDataAdapter(command);
                            da.Fill(ds);
                            if (ds.Tables.Count < 1)
                            {
                                MessageBox.Show("Unrecognized Web Data file format.");
                                return;
                            }
                            // Every row is listed, even when its keyword repeats.
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                    qs = new QuickSearch();
                                    qs.Name = row["short_name"].ToString();
                                    qs.Keyword = row["keyword"].ToString();
                                    qs.Url = row["url"].ToString();
                                    lvwSearchEngines.Items.Add(ListViewItemFromUrl(qs));
                                    // Entries are keyed by keyword, and repeated keywords
                                    // are stored once.
                                    if (_ExistingUrls.ContainsKey(qs.Keyword) == false)
                                    {
                                        _ExistingUrls.Add(qs.Keyword, true);
                                    }
                            }
                            // The name is recorded only after all rows are loaded, so after a
                            // failure the next event tries again.
                            _CurWebDataFileName = tbWebDataFile.Text;
                            MessageBox.Show("Finished reading existing search engines from Chrome Web Data file",
                            "Import Complete", System.Windows.Forms.MessageBoxButtons.OK);
                        }
                        catch (SQLiteException ex)
                        {
                            // Each failure is appended to error.log in the application's startup
                            // folder, along with the last command text and its parameters.
                            string sMsg = "An error occurred while attempting to open the Chrome Web Data database.";
                            // log data output on unknown errors
                            using (StreamWriter sw1 = new System.IO.StreamWriter(Application.StartupPath + "\\error.log", true))
                            {
                                sw1.WriteLine(" ");
                                sw1.WriteLine(" ");
                                sw1.WriteLine(System.DateTime.Now.ToString() + " ------------------------------------------------------------------------");
                                sw1.WriteLine(sMsg);
                                sw1.WriteLine(ex.Unwind());
                                if (command != null)
                                {
                                    sw1.WriteLine("Last SQL Command: " + command.CommandText);
                                    sw1.WriteLine("Parameters:");
                                    foreach (SQLiteParameter param in command.Parameters)
                                    {
                                        sw1.WriteLine("\t" + param.ParameterName + ": " + param.Value);
                                    }
                                }
                            }
                            if (dbLocked)
                            {
                                MessageBox.Show(sMsg + " This is probably because Chrome is still running.\n" + ex.ToString());
                            }
                            else
                            {
                                MessageBox.Show(sMsg + "\n" + ex.ToString());
                            }
                            EnableInterface();
                        }
                        finally
                        {
                            // This runs on the early return above as well, so the connection is
                            // closed on every path.
                            if (conn != null)
                                conn.Close();
                        }
                    }
                }
                EnableInterface();
            }
        }

		/// <summary>
		/// Builds a row whose columns follow the headers' Name, Keyword, URL order.
		/// </summary>
		private static ListViewItem ListViewItemFromUrl(QuickSearch url)
		{
            var lvItem = new ListViewItem(url.Name);
            lvItem.SubItems.Add(url.Keyword);
            lvItem.SubItems.Add(url.Url);
            return lvItem;
		}

        /// <summary>
        /// Writes _UrlsToImport into the Web Data file, keyed by keyword. Both lists must already
        /// be loaded, because the INSERT or UPDATE choice comes from _ExistingUrls.
        /// </summary>
        private void ImportBookmarks()
        {
            bool dbLocked = false;
            System.Data.SQLite.SQLiteConnection conn = null;
            System.Data.SQLite.SQLiteCommand command = null;
            string backupFileName = "";

            if (!File.Exists(tbBookmarkFile.Text))
            {
                MessageBox.Show(string.Format("Specified Delicious bookmark backup file '{0}' could not be found.", tbBookmarkFile.Text));
                return;
            }
            if (File.Exists(tbWebDataFile.Text))
            {
                // A running Chrome process is only a warning; the user can go on.
                bool chromeRunning = IsProcessOpen("chrome");
                // Remembered so that a later SQLite failure can be explained as a locked database.
                dbLocked = chromeRunning;
                if (chromeRunning)
                {
                    if (MessageBox.Show("Chrome appears to be running. If chrome is running, the database might be locked. Continue anyway?", "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        return; // exit without doing anything
                }
                // Confirm overwrite to web data
                if (MessageBox.Show(string.Format("Are you sure you want to load these {0} quicksearches into Chrome?", _UrlsToImport.Count),
                    "Confirm Import", System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
                // The panel goes up only after both prompts, so declining leaves the form usable.
                DisableInterface();

                // create backup
                backupFileName = Backup(tbWebDataFile.Text);
                try
                {
                    // little evil in the file uri
                    conn = new System.Data.SQLite.SQLiteConnection(string.Format("URI=file:{0}", tbWebDataFile.Text));
                    conn.Open();
                    // No transaction is opened, so each statement commits on its own. A failure
                    // midway leaves the earlier rows written until Restore copies the backup back.
                    foreach (QuickSearch url in _UrlsToImport)
                    {
                        // Whether an entry exists is decided by its keyword, as the UPDATE picks
                        // its row by keyword.
                        if (_ExistingUrls.ContainsKey(url.Keyword))
                        {
                            // Rewrites every row with this keyword and leaves the keyword itself
                            // unchanged.
                            command = new System.Data.SQLite.SQLiteCommand("UPDATE keywords SET short_name = @name, favicon_url = @fav, url = @url WHERE keyword = @kw", conn);
                        }
                        else
                        {
                            // Only four columns are given, so the table's defaults fill the rest.
                            command = new System.Data.SQLite.SQLiteCommand("INSERT INTO keywords (short_name, keyword, favicon_url, url) VALUES (@name, @kw, @fav, @url)", conn);
                        }
                        command.Parameters.Add("@name", DbType.String).Value = url.Name;
                        command.Parameters.Add("@kw", DbType.String).Value = url.Keyword;
                        // The favicon URL is always set to empty, for both new and updated rows.
                        command.Parameters.Add("@fav", DbType.String).Value = "";
                        command.Parameters.Add("@url", DbType.String).Value = url.Url;
                        command.ExecuteNonQuery();
                        command.Dispose();
                    }

                    // refresh data
                    _CurWebDataFileName = "";
                    // ReadUrls shows its own "Finished reading" message before the import message
                    // below.
                    ReadUrls();

                    MessageBox.Show("Finished importing quicksearches into Chrome",
                        "Import Complete", MessageBoxButtons.OK);

                }
                catch (SQLiteException ex)
                {
                    string sMsg = "An error occurred while attempting to open the Chrome Web Data database.";
                    // log data output on unknown errors
                    using (StreamWriter sw1 = new StreamWriter(Application.StartupPath + "\\error.log", true))
                    {
                        sw1.WriteLine(" ");
                        sw1.WriteLine(" ");
                        sw1.WriteLine(System.DateTime.Now.ToString() + " ------------------------------------------------------------------------");
                        sw1.WriteLine(sMsg);
                        sw1.WriteLine(ex.Unwind());
                        if (command != null)
                        {
                            sw1.WriteLine("Last SQL Command: " + command.CommandText);
                            sw1.WriteLine("Parameters:");
                            foreach (SQLiteParameter param in command.Parameters)
                            {
                                sw1.WriteLine("\t" + param.ParameterName + ": " + param.Value);
                            }
                        }
                    }
                    // restore old url file
                    MessageBox.Show("Restoring original Google Chrome database due to error.", "Import Failed", MessageBoxButtons.OK);
                    // Disposes the last command and closes the connection first, so that nothing holds
                    // the database while the pre-import file is copied back over it. After a
                    // successful import the backup file is left in place.
                    if (command != null)
                        command.Dispose();
                    if (conn != null)
                        conn.Close();
                    // Copies the backup over the working file and deletes the backup. If the
                    // backup file is missing, nothing is copied.
                    Restore(backupFileName, tbWebDataFile.Text);
                    
                    if (dbLocked)
                    {
                        MessageBox.Show(sMsg + " This is probably because Chrome is still running.");
                    }
                    else
                    {
                        MessageBox.Show(sMsg + "\n" + ex.ToString());
                    }
                    EnableInterface();
                    // Returning here skips the EnableInterface call below, which is why the catch
                    // calls it itself. The finally block still runs.
                    return;
                }
                finally
                {
                    if (conn != null)
                        conn.Close();
                }
                EnableInterface();
            }
            else
            {
                MessageBox.Show(string.Format("Specified Web Data file '{0}' could not be found.", tbWebDataFile.Text));
            }
        }
        /// <summary>
        /// Appends ".ChromeSearchImporter-backup." and the local time as yyyy_MM_dd_HH.mm.ss.ffff
        /// to the path. File.Copy without overwrite throws if that name already exists.
        /// </summary>
        private static string Backup(string filename)
        {
            StringBuilder fileBackup = new StringBuilder();
            fileBackup.Append(filename).Append(".ChromeSearchImporter-backup.").Append(DateTime.Now.ToString("yyyy_MM_dd_HH.mm.ss.ffff"));
            File.Copy(filename, fileBackup.ToString());
            return fileBackup.ToString();
        }
        /// <summary>
        /// Copies with overwrite and then deletes the backup. If the copy throws, the delete is
        /// skipped and the error text is shown.
        /// </summary>
        private static void Restore(string backupFilename, string workingFilename)
        {
            if (System.IO.File.Exists(backupFilename))
            {
                try
                {
                    System.IO.File.Copy(backupFilename, workingFilename, true);
                    System.IO.File.Delete(backupFilename);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }
        /// <summary>
        /// Compares names case-insensitively, without extension, and returns on the first match, so
        /// "chrome" matches a process named Chrome.
        /// </summary>
        public bool IsProcessOpen(string name)
        {
            foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcesses())
            {
                if (process.ProcessName.ToLower() == name.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Added over the form in the constructor. Bringing it to the front tints the form and
        /// catches mouse clicks over the controls.
        /// </summary>
        private Panel _InterfaceDisablePanel = new Panel();
        private void Form1_Resize(object sender, EventArgs e)
        {
            _InterfaceDisablePanel.Location = new Point(0, 0);
            // Uses the form's outer Size, which is at least the client area, so the panel covers
            // every control.
            _InterfaceDisablePanel.Size = this.Size;
        }

        private void EnableInterface()
        {
            _InterfaceDisablePanel.SendToBack();
            // Alpha 0 makes the panel fully transparent while it sits behind the controls.
            _InterfaceDisablePanel.BackColor = Color.FromArgb(00, Color.Gray);
        }

        private void DisableInterface()
        {
            _InterfaceDisablePanel.BringToFront();
            // Alpha 50 of 255 gives a light grey tint over the controls.
            _InterfaceDisablePanel.BackColor = Color.FromArgb(50, Color.Gray);
        }

        private void lvwSearchEngines_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Set the ListViewItemSorter property to a new ListViewItemComparer
            // object.
            this.lvwSearchEngines.ListViewItemSorter = new ListViewItemComparer(e.Column);
            // Call the sort method to manually sort.
            lvwSearchEngines.Sort();
        }

        private void lvwQuicksearches_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Set the ListViewItemSorter property to a new ListViewItemComparer
            // object.
            this.lvwQuicksearches.ListViewItemSorter = new ListViewItemComparer(e.Column);
            // Call the sort method to manually sort.
            lvwQuicksearches.Sort();
        }

        #region -- constructor --
        public Form1()
        {
            InitializeComponent();
            // The panel is added after the designer controls and sent to the back, so it stays
            // hidden until DisableInterface raises it.
            this.Controls.Add(_InterfaceDisablePanel);
            _InterfaceDisablePanel.SendToBack();
        }
        #endregion

        private void btnImport_Click_1(object sender, EventArgs e)
        {
            ImportBookmarks();
        }
	};
}
