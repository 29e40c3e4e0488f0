// Stand-in for the namespaces that src/ imports with `using` but takes nothing from (plug-ins and
// tools of the original project). Each is declared empty so that the usings resolve.
namespace CdEngine { }
namespace CdEngine.CommonUIControl { }
namespace DMapControl { }
namespace Archiv { }
namespace DbAccess { }
namespace DataTable { }
namespace DataMarshal { }
namespace Codeplex.Data { }
namespace LuaInterface { }
namespace Assets.Scripts.Common.Datas { }
