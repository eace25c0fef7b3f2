// Namespaces that ClientServiceContext's using lines name and from which it takes no type. An empty
// namespace is seen only inside the assembly that declares it, so they are declared here.
namespace Interfaces.Analytics { }
namespace Interfaces.Hardware.Dispenser { }
namespace Interfaces.StarScriptsMachine { }
namespace Garvifen.BusinessObjects.Database { }
namespace Garvifen.BusinessObjects.Hardware.Enums.Dispenser { }
namespace Garvifen.BusinessObjects.PaymentTemplate { }
namespace Garvifen.BusinessObjects.StaticTranslationTokens { }
namespace Garvifen.BusinessObjects.Translation { }
namespace Utilities.Visual { }
