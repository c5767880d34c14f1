/*
 * Parameterless void delegate for project change notifications.
 */
namespace Melnotro.Designer.Mechatronic.Contracts;

public delegate void ProjectChangedHandler();
