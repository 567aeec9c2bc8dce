// Stand-in for the Windows Runtime: the namespaces that the apps import but take no type from.
// Compiled into each app, since an assembly reference carries no empty namespace.
namespace System.Runtime.InteropServices.WindowsRuntime { }
namespace Windows.ApplicationModel.Background { }
namespace Windows.ApplicationModel.Resources { }
namespace Windows.Foundation.Collections { }
namespace Windows.Storage { }
namespace Windows.System.Threading { }
namespace Windows.UI.Popups { }
namespace Windows.UI.Xaml.Controls.Primitives { }
namespace Windows.UI.Xaml.Data { }
