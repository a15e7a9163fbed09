// Namespaces that the code imports with a using directive but takes nothing from.
namespace ExceptionLogger { }
namespace AldaVio.ApplicationProperties { }
namespace AldaVio.AldaVioServer { }
namespace AldaVio.Control_Library { }
namespace AldaVio.Controls { }
namespace AldaVio.BusinessObjects { }
namespace SyroTia.Modules { }
namespace Settings { }
namespace GlobalDAL.DAL { }
namespace OpenVDF { }
