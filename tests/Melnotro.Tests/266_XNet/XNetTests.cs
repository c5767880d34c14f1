/*
 * Runs the AddSomeText command the way the drawing host does. The test creates a fresh default
 * drawing database and makes it the working database. It finds the static method whose
 * CommandMethod attribute has that global name and invokes it. It then reads model space back in a
 * new transaction and expects exactly one committed text entity with a fixed string and height.
 */
using System.Linq;
using System.Reflection;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using Xunit;

namespace Melnotro.Tests.XNet
{
    /// <summary>
    /// The AddSomeText drawing command, started by its command name as the drawing host starts it.
    /// </summary>
    public class XNetTests
    {
        [Fact]
        public void AddSomeText_puts_a_committed_text_into_model_space()
        {
            // Building with default content gives a new drawing whose model space starts empty.
            var db = new Database(true, true);
            // The command writes to the working database, so it must be set before the invoke.
            HostApplicationServices.WorkingDatabase = db;
            // Single fails if no public method, or more than one, carries a CommandMethod
            // attribute with this global name.
            var command = typeof(global::XNet.XNetClass).GetMethods()
                .Single(m => m.GetCustomAttribute<CommandMethodAttribute>()?.GlobalName == "AddSomeText");

            // The method is static and takes no arguments, hence the null target and argument
            // list.
            command.Invoke(null, null);

            using (var tr = db.TransactionManager.StartTransaction())
            {
                var table = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                var modelSpace = (BlockTableRecord)tr.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                // The text is only visible in this new transaction if the command committed its
                // own. Single requires model space to hold exactly that one entity.
                var text = Assert.IsType<DBText>(tr.GetObject(Assert.Single(modelSpace), OpenMode.ForRead));
                Assert.Equal("Created using ODA .NET for .dwg files", text.TextString);
                Assert.Equal(0.2, text.Height);
            }
        }
    }
}
