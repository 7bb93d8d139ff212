namespace MidaRel.BanTranslator.Model
{
    enum GeometryTypeFlags
    {
        gtArc,
        gtRectangle
    }

    /// <summary>
    /// Parsed from the IsCuted attribute: "0" None, "1" Processed, anything else Forbid.
    /// </summary>
    enum ProcessFlags
    {
        None,
        Processed,
        Forbid
    }

    enum HoleTypeFlags
    {
        SideHole,
        VerticalHole
    }

    enum SlotTypeFlags
    {
        HorizontalSlot,
        VerticalSlot
    }

    /// <summary>
    /// Panel face; the value is the Face number written to the job XML (5 top, 6 bottom).
    /// </summary>
    enum OperatePlaneFlags
    {
        None = 0,
        Left = 1,
        Right = 2,
        Front = 3,
        Back = 4,
        Up = 5,
        Down = 6
    }

    /// <summary>
    /// Side of the path on which the tool runs.
    /// </summary>
    enum ToolOffset
    {
        Left,
        Middle,
        Right
    }
}
