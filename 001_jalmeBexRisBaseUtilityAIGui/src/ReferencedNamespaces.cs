// Namespaces of the maker's other libraries that frmImageInfoViewer names in its using lines but
// takes no type from; declared here so those lines resolve.
namespace Pub.Class.USB { }
namespace Pub.Utility { }
namespace Base.Utility_AI { }
namespace jalmeBex.Ris.Base.ExecutePublication { }
namespace jalmeBex.Ris.Base.Common.Publication { }
namespace jalmeBex.Ris.Base.Gui { }
namespace jalmeBex.Ris.Gui.Manage.Report { }
namespace jalmeBex.Pub.Gui.Server { }
namespace jalmeBex.Ris.Base.Utility_UIFormsMode_Extend { }
