// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace Melnotro.License.FrameViews.Helpers { }
namespace Melnotro.License.FrameViews.TradeIn { }
namespace Melnotro.License.FrameViews.Notifications { }
namespace Melnotro.License.FrameViews.ViewModels.Licensing.Parts.Licenses { }
namespace Melnotro.License.FrameViews.Models.LicenseUpdateNotificationListener { }
namespace Melnotro.License.Common { }
namespace Melnotro.Dxp.Classes.Localization.AppLanguageSelector { }
namespace RT_ClientLocalization { }
namespace ADAPIWrapper { }
namespace Wpf.Messages { }
