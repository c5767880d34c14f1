/*
 * Adds node-level access for EDIF trees to the base builder: reading a node's values as string,
 * int, coordinate or bool, finding children by name, and tracking progress by node tags. The root
 * data is viewed as an EDIFNode, and its tag serves as the progress maximum. NodeProcessed
 * advances the last processed tag and triggers DoProgress.
 */
using System;
using System.Globalization;
using System.Linq;
using SDKImporter.Common;
using EDIF;

namespace SDKImporter.Zuken.CR5000
{
    abstract class EDIFDocumentBuilder : DocumentBuilder
    {
        /// <summary>
        /// A freshly built NumberFormatInfo is culture-independent, so coordinates parse with '.'
        /// as the decimal point whatever the machine's culture.
        /// </summary>
        private static readonly NumberFormatInfo format =  new NumberFormatInfo() { CurrencyDecimalSeparator = "." };
        protected EDIFDocumentBuilder(CRLib.Document document, ZukenFileData rootNode)
            : base(document, rootNode)
        {
            Document.AddLogSection(String.Format("Analyze Document from - {0}", Document.SrcFileName));
        }

        public EDIFNode RootNode
        {
            // Null when RootData is some other ZukenFileData type. MaxNodeTag dereferences this,
            // so these builders need an EDIFNode root.
            get { return RootData as EDIFNode; }
            private set { RootData = value; }
        }
        protected void NodeProcessed(EDIFNode node)
        {
            // Only a higher tag moves progress, so revisiting an earlier node never makes the
            // reported position go backwards or raises an extra event.
            if (LastProcessedNodeTag < node.Tag)
            {
                LastProcessedNodeTag = node.Tag;
                DoProgress();
            }
        }

        protected string GetNodeValue(EDIFNode node, int index = 1)
        {
            Condition.Check(node != null, "Node not assigned.");
            return node.GetValue(index);
        }

        protected string GetNodeValueOrNull(EDIFNode node, int index = 1)
        {
            Condition.Check(node != null, "Node not assigned.");
            return node.GetValue(index);
        }

        protected int? GetNodeValueAsInt(EDIFNode node, int index = 1)
        {
            Condition.Check(node != null, "Node not assigned.");

            var optionalInt = node.GetValueInt(index);
            return optionalInt != null ? ((int?)optionalInt.Value) : null;
        }

        public double? GetNodeValueAsCoord(EDIFNode node, int index = 1)
        {
            var value = GetNodeValue(node, index);
            if(string.IsNullOrEmpty(value))
                return null;
            
            double res;
            // For example, "12.5" gives 12.5, while an empty or non-numeric value gives null.
            if (double.TryParse(value, NumberStyles.Currency, format, out res))
                return res;
            
            return null;
        }

        protected bool? GetNodeValueAsBool(EDIFNode node, int index = 1)
        {
            // TRUE, YES and ON give true; every other value, including FALSE, NO and OFF, gives
            // false, so the result is never null.
            var nodeValue = GetNodeValue(node, index);
            if (Utils.SameText(nodeValue, "TRUE") || Utils.SameText(nodeValue, "YES") || Utils.SameText(nodeValue, "ON"))
                return true;
            if (Utils.SameText(nodeValue, "FALSE") || Utils.SameText(nodeValue, "NO"))
                return false;
            if (Utils.SameText(nodeValue, "OFF"))
                return false;
            return false;
        }

        public EDIFNode GetNodeChildByName(EDIFNode node, string name = null, int index = -1)
        {
            Condition.Check(node != null, "Node not assigned.");

            // With the default index -1, the first match is taken when several children share the
            // name. Otherwise index picks by position: with three matches, index 2 gives the third
            // and index 5 gives null.
            var childList = node.FindChildrenByName(name);
            if (!childList.Any())
                return null;
            if (index == -1 && childList.Count() > 1) //Выбираем первый, если в списке более одного
                return childList.First();
            if (index == -1)
                return childList.Single();
            return childList.ElementAtOrDefault(index);
        }

        public EDIFNode GetNodeChildByNameOrNull(EDIFNode node, string name)
        {
            Condition.Check(node != null, "Node not assigned.");

            var childList = node.FindChildrenByName(name);
            if (!childList.Any())
                return null;
            if (childList.Count() > 1) //Выбираем первый, если в списке более одного
                return childList.First();
            return childList.Single();
        }

        public EDIFNode GetNodeSingleChild(EDIFNode node)
        {
            Condition.Check(node != null, "Node not assigned.");

            var childList = node.Childs;
            if (!childList.Any())
                return null;
            if (childList.Count() > 1) //Выбираем первый, если в списке более одного
                return childList.First();
            return childList.Single();
        }

        public string GetNodeChildValue(EDIFNode node, string childName, int valueIndex = 1)
        {
            Condition.Check(node != null, "Node not assigned.");

            // Reads the value of the first child named childName; null when no such child exists.
            var child = GetNodeChildByName(node, childName);
            if (child != null)
                return GetNodeValue(child, valueIndex);
            return null;
        }

        protected override int MaxNodeTag()
        {
            return RootNode.Tag;
        }

        protected override int LastProcessedNodeTag { get; set; }
    }
}
