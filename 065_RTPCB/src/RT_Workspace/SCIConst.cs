namespace RT_Workspace
{
    /// <summary>
    /// Host constants SCIConst: the parameters and evaluations of an SCIObjectQuery's conditions,
    /// and the kinds of the editor objects it answers with (RT_EDPMultiGraphicalObject.KindBase).
    /// </summary>
    public static class SCIConst
    {
        public const int eSCIParameter_UniqueID = 0;

        public const int eSCIParameterEvaluation_Equal = 0;

        public const int eSCIObjectKind_Port = 0;
        public const int eSCIObjectKind_Cluster = 1;
    }
}
