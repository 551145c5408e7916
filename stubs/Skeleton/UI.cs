// SKELETON (owner: UI helper) - empty declarations; delete each one as the real stand-in is written.
namespace ATSIICore.Help { public static class HelpHelper { } }
namespace ATSIICore.UI { public class PnlEditableLABWidget { } public class TargetShower : GenericGUI.Shower { } public class DlgTargetInkEditorFactory { } public class DlgTargetPaperEditorFactory { } }
namespace GenericGUI { public class Shower { } public class ShowerWaitDialog { } public interface ILongTask { } }
namespace LibraryUI { public interface ILibraryUserControl { } public interface INameUserControl { } public class NameUserControl { } public class UIFactory { } }
namespace XRite.Localization { public abstract class ResourceBundle { } }
namespace XRite.Help.UI { public class HelpEvent { } }
namespace XRite.UI { public enum EFontSize { } public enum EFontStyle { } public enum EFontType { } }
namespace XRite.UI.Control { public class DlgError { } }
namespace XRite.UI.Enums { public enum EListBoxItemType { } }
namespace XRite.UI.Scalable { public class ScalablePanel { } }
namespace XRite.UI.Scalable.Control
{
    public class ScalableControl { } public class ScalableLabel { } public class ScalableButton { } public class BtnInkWell { }
    public class BtnKeyDoubleWidthGray { } public class BtnPaperSmallDark { } public class CtrlScalableListBox { }
}
namespace XRite.UI.Scalable.Control.Editor { public class PnlEditorButtons { } public class PnlEditorsCurrentSelection { } }
namespace XRite.UI.Scalable.Form { public class DlgTemplate { } }
