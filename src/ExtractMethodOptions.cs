/*
 * Holds the Extract Method settings with their defaults and moves them to and from a
 * DecoupledStorage, one key per setting under the "ExtractMethod" section. LoadFrom starts from a
 * new default instance and passes each current value as the fallback, so a key missing from
 * storage keeps its default. Save writes every setting back. Enum settings travel as their int
 * values and the rest as booleans, ints or strings.
 */
using DevExpress.CodeRush.Common;

namespace Refactor_Extractions
{
    /// <summary>
    /// Stored as the member's int position, so UseInsertPicker is saved as 2; reordering or
    /// inserting members changes what already-stored values mean.
    /// </summary>
    public enum InsertCode { Before, After, UseInsertPicker }

    /// <summary>
    /// Saved by position like InsertCode: LastAssignOut, the default, is stored as 1.
    /// </summary>
    public enum ReturnParam { FirstAssignOut, LastAssignOut, FirstOut, LastOut }

    // The line-break combo on the options page lists these names as its items.
    public enum InsertNewLine { None, Before, After, BeforeAndAfter }

    /// <summary>
    /// The Extract Method options. The defaults are the values that the options page's designer
    /// gives its controls. Each setting is stored under its own name in the "ExtractMethod" section.
    /// </summary>
    public class ExtractMethodOptions
    {
        private const string Section = "ExtractMethod";

        public InsertCode InsertCode { get; set; } = InsertCode.UseInsertPicker;
        public bool AllowFunctions { get; set; } = true;
        public bool ReturnIfOneOutParam { get; set; }
        public bool ReturnIfMoreThanOneOutParam { get; set; } = true;
        public ReturnParam ReturnParam { get; set; } = ReturnParam.LastAssignOut;
        public bool AllowReturns { get; set; }
        public string ReturnFlagName { get; set; } = "shouldReturn";
        public bool SmartPasteIsEnabled { get; set; }
        public int MaxNameLength { get; set; } = 2;
        public InsertNewLine NewLine { get; set; } = InsertNewLine.None;
        public bool IsStaticMethod { get; set; }

        /// <summary>
        /// Builds a new instance on every read, so a caller that changes the returned object does
        /// not change the defaults anyone else sees.
        /// </summary>
        public static ExtractMethodOptions Default
        {
            get { return new ExtractMethodOptions(); }
        }

        /// <summary>
        /// Each read falls back to the value the new instance already holds; with nothing stored,
        /// MaxNameLength comes back as 2 and NewLine as None.
        /// </summary>
        public static ExtractMethodOptions LoadFrom(DecoupledStorage storage)
        {
            ExtractMethodOptions options = new ExtractMethodOptions();
            // The int-to-enum cast does not check the range, so a stored 9 yields an InsertCode
            // value that matches no named member; NewLine and ReturnParam behave the same way.
            options.InsertCode = (InsertCode)storage.ReadInt32(Section, "InsertCode", (int)options.InsertCode);
            options.AllowFunctions = storage.ReadBoolean(Section, "AllowFunctions", options.AllowFunctions);
            options.ReturnIfOneOutParam = storage.ReadBoolean(Section, "ReturnIfOneOutParam", options.ReturnIfOneOutParam);
            options.ReturnIfMoreThanOneOutParam = storage.ReadBoolean(Section, "ReturnIfMoreThanOneOutParam", options.ReturnIfMoreThanOneOutParam);
            options.ReturnParam = (ReturnParam)storage.ReadInt32(Section, "ReturnParam", (int)options.ReturnParam);
            options.AllowReturns = storage.ReadBoolean(Section, "AllowReturns", options.AllowReturns);
            options.ReturnFlagName = storage.ReadString(Section, "ReturnFlagName", options.ReturnFlagName);
            options.SmartPasteIsEnabled = storage.ReadBoolean(Section, "SmartPasteIsEnabled", options.SmartPasteIsEnabled);
            options.MaxNameLength = storage.ReadInt32(Section, "MaxNameLength", options.MaxNameLength);
            options.NewLine = (InsertNewLine)storage.ReadInt32(Section, "NewLine", (int)options.NewLine);
            options.IsStaticMethod = storage.ReadBoolean(Section, "IsStaticMethod", options.IsStaticMethod);
            return options;
        }

        /// <summary>
        /// Writes all eleven settings, including those still at their defaults, into the given
        /// storage. Persisting that storage is left to the caller, for example by disposing it.
        /// </summary>
        public void Save(DecoupledStorage storage)
        {
            storage.WriteInt32(Section, "InsertCode", (int)InsertCode);
            storage.WriteBoolean(Section, "AllowFunctions", AllowFunctions);
            storage.WriteBoolean(Section, "ReturnIfOneOutParam", ReturnIfOneOutParam);
            storage.WriteBoolean(Section, "ReturnIfMoreThanOneOutParam", ReturnIfMoreThanOneOutParam);
            storage.WriteInt32(Section, "ReturnParam", (int)ReturnParam);
            storage.WriteBoolean(Section, "AllowReturns", AllowReturns);
            storage.WriteString(Section, "ReturnFlagName", ReturnFlagName);
            storage.WriteBoolean(Section, "SmartPasteIsEnabled", SmartPasteIsEnabled);
            storage.WriteInt32(Section, "MaxNameLength", MaxNameLength);
            storage.WriteInt32(Section, "NewLine", (int)NewLine);
            storage.WriteBoolean(Section, "IsStaticMethod", IsStaticMethod);
        }
    }
}
