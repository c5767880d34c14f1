// Stand-in for the Melmedex EDB library: a value as the database writes it, a number with an
// optional unit suffix ("10mil", "0.254mm", "0.001").
namespace Melmedex.Ansoft.Edb.Utility
{
    public class Value
    {
        private readonly string text;

        public Value(string text)
        {
            this.text = text;
        }

        public override string ToString() => text;
    }
}
