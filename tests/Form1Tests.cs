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
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "csi-tests-" + Guid.NewGuid().ToString("N"));
        readonly Form1 _Form;
        readonly List<string> _Messages = new List<string>();

        public Form1Tests()
        {
            Directory.CreateDirectory(_Dir);
            _Form = new Form1();
            Answering(_Form.Show);
        }

        public void Dispose()
        {
            _Form.Dispose();
            Directory.Delete(_Dir, true);
        }

        T Control<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_Form);
        }

        /// <summary>Runs the action, answering each message box it shows and keeping its text.</summary>
        void Answering(Action action)
        {
            var answered = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1) && answered.Add(f)).ToList())
                    {
                        _Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.DialogResult = DialogResult.Yes;
                    }
                };
                timer.Start();
                action();
            }
        }

        [Fact]
        public void StartShowsChromesDefaultWebDataPath()
        {
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Google\\Chrome\\User Data\\Default\\Web Data",
                Control<TextBox>("tbWebDataFile").Text);
        }
    }
}
