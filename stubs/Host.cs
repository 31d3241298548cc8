// A plain stand-in for the host add-in framework: the options page base class and its events, the
// page storage and CodeRush.Options.GetStorage, and the calls with which the host raises a page's
// events. Only the members that the options page calls are here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.CodeRush.Common;

namespace DevExpress.CodeRush.Common
{
    /// <summary>
    /// The stored settings of one options page, kept as "section.key=value" lines in one file per
    /// category and page. The folder is OPTIONS_STORAGE_DIR, else the user's application-data folder.
    /// Writes reach the file when the storage is disposed.
    /// </summary>
    public class DecoupledStorage : IDisposable
    {
        private readonly string path;
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private bool changed;

        public DecoupledStorage(string category, string pageName)
        {
            string folder = Environment.GetEnvironmentVariable("OPTIONS_STORAGE_DIR");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "OptionsHost");
            path = Path.Combine(folder, category.Replace('\\', '_') + "_" + pageName + ".ini");
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                    values[line.Substring(0, split)] = line.Substring(split + 1);
            }
        }

        public string ReadString(string section, string key, string defaultValue)
        {
            string value;
            return values.TryGetValue(section + "." + key, out value) ? value : defaultValue;
        }

        public bool ReadBoolean(string section, string key, bool defaultValue)
        {
            return bool.Parse(ReadString(section, key, defaultValue.ToString()));
        }

        public int ReadInt32(string section, string key, int defaultValue)
        {
            return int.Parse(ReadString(section, key, defaultValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
        }

        public void WriteString(string section, string key, string value)
        {
            values[section + "." + key] = value;
            changed = true;
        }

        public void WriteBoolean(string section, string key, bool value)
        {
            WriteString(section, key, value.ToString());
        }

        public void WriteInt32(string section, string key, int value)
        {
            WriteString(section, key, value.ToString(CultureInfo.InvariantCulture));
        }

        public void Dispose()
        {
            if (!changed)
                return;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
            changed = false;
        }
    }
}

namespace DevExpress.CodeRush.Core
{
    public static class CodeRush
    {
        public static class Options
        {
            public static DecoupledStorage GetStorage(string category, string pageName)
            {
                return new DecoupledStorage(category, pageName);
            }
        }
    }

    public class OptionsPageEventArgs : EventArgs
    {
    }

    public class OptionsPageStorageEventArgs : OptionsPageEventArgs
    {
        public OptionsPageStorageEventArgs(DecoupledStorage storage)
        {
            Storage = storage;
        }

        public DecoupledStorage Storage { get; private set; }
    }

    /// <summary>
    /// An options page: a UserControl that the host shows in its options dialog and whose events it
    /// raises. The Raise methods are the host's part, for the tests and the example program.
    /// </summary>
    public class OptionsPage : UserControl, ISupportInitialize
    {
        public delegate void PreparePageEventHandler(object sender, OptionsPageStorageEventArgs ea);
        public delegate void CommitChangesEventHandler(object sender, OptionsPageStorageEventArgs ea);
        public delegate void RestoreDefaultsEventHandler(object sender, OptionsPageEventArgs ea);

        public event PreparePageEventHandler PreparePage;
        public event CommitChangesEventHandler CommitChanges;
        public event RestoreDefaultsEventHandler RestoreDefaults;

        public virtual string Category
        {
            get { return string.Empty; }
        }

        public virtual string PageName
        {
            get { return string.Empty; }
        }

        protected virtual void Initialize()
        {
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        public void RaisePreparePage()
        {
            if (PreparePage != null)
                PreparePage(this, new OptionsPageStorageEventArgs(CodeRush.Options.GetStorage(Category, PageName)));
        }

        public void RaiseCommitChanges()
        {
            if (CommitChanges != null)
                CommitChanges(this, new OptionsPageStorageEventArgs(CodeRush.Options.GetStorage(Category, PageName)));
        }

        public void RaiseRestoreDefaults()
        {
            if (RestoreDefaults != null)
                RestoreDefaults(this, new OptionsPageEventArgs());
        }
    }
}
