/*
 * Holds the state of one comparison: two projects, one connective object per side, and a growing
 * list of differences. The getters and setters only store and return their fields. AddDifference
 * appends to the same list that Differences exposes, so callers see each addition at once.
 */
using Differences.Interfaces;
using RT_CommonInterfaces;
using RT_Workspace;

namespace TeldeZa.Contracts.Comparison.Differences;

public partial class EcoDifferenceManager : IDifferenceManager
    {
        List<IDifference> differences = new List<IDifference>();
        private IProject project1;
        private IProject project2;
        private IDMObject connective1;
        private IDMObject connective2;

        public List<IDifference> Differences { get => differences; }

        public IProject GetProject1()
        {
            return project1;
        }

        public IProject GetProject2()
        {
            return project2;
        }

        public void SetProject1(IProject value)
        {
            project1 = value;
        }

        public void SetProject2(IProject value)
        {
            project2 = value;
        }

        public IDMObject GetConnective1()
        {
            return connective1;
        }

        public IDMObject GetConnective2()
        {
            return connective2;
        }

        public void SetConnective1(IDMObject value)
        {
            connective1 = value;
        }

        public void SetConnective2(IDMObject value)
        {
            connective2 = value;
        }

        void IDifferenceManager.Clear()
        {

        }

        /// <summary>
        /// Appends without checking for null or duplicates, so the same instance may appear more
        /// than once.
        /// </summary>
        public void AddDifference(IDifference argDifference)
        {
            Differences.Add(argDifference);
        }
    }
