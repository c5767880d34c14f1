/*
 * Refers to a constraint by the kind of thing it names and that thing's name.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.RulesTranslator
{
    public struct TConstraintReference
    {
        public string Kind; // e.g. class, constraintRegion, area
        public string Name;
    }
}
