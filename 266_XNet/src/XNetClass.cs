/*
 * Registers a modal command that adds one text entity at the origin to the model space of the
 * working database, inside a single transaction.
 */
using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace XNet
{
    public class XNetClass
    {
        // Добавление текста

        [CommandMethod("Managed commands C#", "AddSomeText", CommandFlags.Modal)]

        public static void run()
        {

            Database m_db = HostApplicationServices.WorkingDatabase;

            using (Transaction tr = m_db.TransactionManager.StartTransaction())
            {
                // добавление текста
                DBText dbText = new DBText();

                dbText.TextString = "Created using ODA .NET for .dwg files";
                dbText.Height = 0.200;
                dbText.Position = new Point3d(0, 0, 0);
                using (BlockTable bt = (BlockTable)tr.GetObject(m_db.BlockTableId, OpenMode.ForRead))
                using (BlockTableRecord btr = (BlockTableRecord)bt[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForWrite))
                {
                    btr.AppendEntity(dbText);
                    // Registering the new text with the transaction lets it be saved on commit.
                    tr.AddNewlyCreatedDBObject(dbText, true);
                }

                // Without this commit, disposing the transaction discards the added text.
                tr.Commit();

            }

            m_db = null;
        }
    }

}
