namespace SelsaRix.GarmeTia.Services
{
    // The namespace that Models/AuthInfo.cs names in a using directive; none of its types is used
    // by the tree.
}
