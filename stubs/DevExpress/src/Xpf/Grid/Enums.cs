// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
namespace DevExpress.Xpf.Grid {
    /// <summary>Whether the grid copies to the clipboard with or without the column headers.</summary>
    public enum ClipboardCopyMode {
        None,
        Default,
        ExcludeHeader,
        IncludeHeader,
    }

    /// <summary>How the keyboard moves the focus in a view: by row or by cell.</summary>
    public enum GridViewNavigationStyle {
        None,
        Row,
        Cell,
    }

    /// <summary>Whether a grid makes columns for its items' fields: none, or one for each field no column shows yet.</summary>
    public enum AutoGenerateColumnsMode {
        None,
        AddNew,
    }

    /// <summary>How a view moves its rows while the scroll bar is dragged: after the drag ends, or at once.</summary>
    public enum ScrollingMode {
        Deferred,
        Immediate,
    }

    /// <summary>What a grid selects: one row, several rows or cells.</summary>
    public enum MultiSelectMode {
        None,
        Row,
        MultipleRow,
        Cell,
        Extended,
    }
}

namespace DevExpress.Data {
    /// <summary>The order a column sorts its rows in.</summary>
    public enum ColumnSortOrder {
        None,
        Ascending,
        Descending,
    }

    /// <summary>How a column sorts: by its values, by their display text, or by the caller's handler.</summary>
    public enum ColumnSortMode {
        Default,
        Value,
        DisplayText,
        Custom,
    }
}
