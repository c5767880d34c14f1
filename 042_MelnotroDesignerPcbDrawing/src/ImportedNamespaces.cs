// Namespaces that the files of this part import and that hold nothing they use: declared empty, so
// the imports stand.

namespace Melnotro.Designer.PcbDrawing.Teigha4 { }
