/*
 * Link type that BarHistoryItem's LinkType attribute names, adding no members.
 */
using DevExpress.Xpf.Bars.Native;
using System.Windows;

namespace DevExpress.Xpf.Bars {
    public class BarHistoryItemLink : BarItemLink {
    }
}
