// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace LibraryMigrator.Contracts.Attributes { }
namespace LibraryMigrator.Contracts.Interfaces.Models { }
namespace LibraryMigrator.Core { }
namespace LibraryMigrator.Server.Commands { }
namespace LibraryMigrator.Server.Controllers.Dialogs { }
namespace LibraryMigrator.Server.Core.Presentation { }
namespace LibraryMigrator.Server.Models.Infrastructure { }
namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview.Commands { }
namespace LibraryMigrator.Server.ViewModels.AdvanceReport { }
namespace LibraryMigrator.Server.Views.Controls { }
namespace DevExpress.Utils { }
