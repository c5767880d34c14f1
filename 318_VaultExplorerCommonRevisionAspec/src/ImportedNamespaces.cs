// Namespaces the revision aspects' files import and use nothing from; no part declares them.
namespace Melnotro.SCH { }
