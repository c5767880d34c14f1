/*
 * Declares a Consts class for this namespace that currently has no members.
 */
namespace RT_AnalyticsMonitorInterface
{
    public class Consts
    {
    }
}
