/*
 * Base for named row lists: it holds a name set once by the constructor and a replaceable list of
 * string arrays exposed as elements.
 */
using System.Collections.Generic;

namespace MelnotroCollection
{
    internal abstract class Spisok
    {
        private string name = "";
        private List<string[]> razdel_elements;
        public List<string[]> elements { get { return razdel_elements; } set { razdel_elements = value; } }
        public string Name { get { return name; } }

        public Spisok(string name, List<string[]> elements)
        {
            this.name = name;
            this.elements = elements;
        }

    }
}
