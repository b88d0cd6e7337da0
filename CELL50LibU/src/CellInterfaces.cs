namespace CELL50LibU
{
    using System.Runtime.InteropServices;

    // The interop interfaces that CellClass names. The COM component itself is Windows-only and is
    // never created here; CellClass reaches its members through its own extern methods, so these
    // declare none of their own.

    /// <summary>The control's dispatch interface.</summary>
    [ComImport, Guid("8C5E0C6F-6D8A-4A4B-8E5C-1D0B1E2E3A01"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DCell2000
    {
    }

    /// <summary>The control's event source interface as a managed event interface.</summary>
    [ComVisible(false)]
    public interface _DCell2000Events_Event
    {
    }

    /// <summary>The coclass interface: CellClass is what `new Cell()` creates.</summary>
    [ComImport, Guid("8C5E0C6F-6D8A-4A4B-8E5C-1D0B1E2E3A01"), CoClass(typeof(CellClass))]
    public interface Cell : _DCell2000, _DCell2000Events_Event
    {
    }

    /// <summary>A float object (chart) of a sheet, returned by CellClass.GetChart.</summary>
    [ComImport, Guid("8C5E0C6F-6D8A-4A4B-8E5C-1D0B1E2E3A02"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface MgFloat
    {
    }

    /// <summary>The control's extension interface, returned by CellClass.GetCellPlus2.</summary>
    [ComImport, Guid("8C5E0C6F-6D8A-4A4B-8E5C-1D0B1E2E3A03"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CellPlus
    {
    }
}
