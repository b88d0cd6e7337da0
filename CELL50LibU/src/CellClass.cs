/*
 * Gives managed code a typed entry point into a COM spreadsheet control. Creating a CellClass
 * makes the runtime create the COM object registered under the class GUID. Every member is an
 * extern stub whose body the runtime supplies by forwarding the call to that object. The class
 * declares no fields, so sheet, cell, print, chart, rowset, image and variable state all live
 * inside the COM object, and calls mean something only on an instance the runtime created.
 * Arguments cross by the marshaling attributes: strings as BSTR, object as VARIANT, ref parameters
 * as pointers the control writes back, and each member's DispId is what late-bound callers reach
 * it by.
 */
namespace CELL50LibU
{
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// ComImport with this Guid makes `new CellClass()` ask COM to create the object registered
    /// under that CLSID, so changing the Guid points construction at a different registration. The
    /// ComSourceInterfaces string is a null-separated list ending in a double null, here naming one
    /// event interface, and it pairs with the _DCell2000Events_Event interface the class implements
    /// for event wiring. TypeLibTypeFlags FCanCreate and FControl mark the type creatable and a
    /// control. ClassInterfaceType.None means no class interface is generated for COM clients, so
    /// they reach the object through the listed interfaces.
    /// </summary>
    [ComImport, ComSourceInterfaces("CELL50LibU._DCell2000Events\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), ClassInterface(ClassInterfaceType.None), Guid("5168A2D2-0D15-4F2D-84E9-28E7117C83AA")]
    public class CellClass : _DCell2000, Cell, _DCell2000Events_Event
    {
        /// <summary>
        /// Each member pairs MethodImplOptions.InternalCall, meaning the runtime supplies the body,
        /// with PreserveSig, meaning the signature is kept as declared and not rewritten around an
        /// HRESULT. Here the new value comes first and the sheet last: SetCols(20, 0) asks for 20
        /// columns on sheet index 0. Both parameters are int, so swapping them still compiles and
        /// silently sends the sheet as the count. GetCols takes the sheet alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x25)]
        public virtual extern void SetCols(int cols, int SheetIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x26)]
        public virtual extern int GetCols(int SheetIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x27)]
        public virtual extern void SetRows(int rows, int SheetIndex);
        /// <summary>
        /// The DispId is written in decimal (40) while its neighbours use hex. 0x27 is 39 and 0x29
        /// is 41, so 40 keeps the run unbroken. The notation does not matter, but the value does:
        /// late-bound callers dispatch by this number, so editing it sends their calls to a
        /// different member, or to none.
        /// </summary>
        [DispId(40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetRows(int SheetIndex);
        /// <summary>
        /// The argument order is start, count, then sheet. InsertCol(3, 2, 0) passes start column 3
        /// and count 2 on sheet 0. InsertRow, DeleteCol and DeleteRow below share this order.
        /// InsertCleanRow, InsertCleanCol, InsertRow2 and InsertCol2 further down keep the same
        /// first three parameters, and the last two add a trailing type.
        /// </summary>
        [DispId(0x29), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void InsertCol(int startcol, int Count, int SheetIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x2a)]
        public virtual extern void InsertRow(int startrow, int Count, int SheetIndex);
        [DispId(0x2b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void DeleteCol(int startcol, int Count, int SheetIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x2c)]
        public virtual extern void DeleteRow(int startrow, int Count, int SheetIndex);
        /// <summary>
        /// Unlike the row and column members above, the sheet pair takes no sheet argument, only a
        /// start position and a count. The second parameter is named counts here and Count in
        /// DeleteSheet, but both are a plain int in the same position. Named-argument callers must
        /// spell each one exactly as declared.
        /// </summary>
        [DispId(0x2d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void InsertSheet(int Start, int counts);
        [DispId(0x2e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void DeleteSheet(int Start, int Count);
        /// <summary>
        /// This opens the cell-coordinate convention used across most of the class: column, then
        /// row, then sheet, with any value after them. SetCellString(2, 5, 0, "x") addresses column
        /// 2, row 5, sheet 0. The MarshalAs BStr attribute makes the runtime copy the managed
        /// string into a BSTR for the call.
        /// </summary>
        [DispId(0x2f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellString(int Col, int Row, int Sheet, [MarshalAs(UnmanagedType.BStr)] string StrValue);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x30)]
        public virtual extern void SetCellDouble(int Col, int Row, int Sheet, double dblValue);
        /// <summary>
        /// A BSTR return is copied into a new managed string by the marshaler, which then frees the
        /// native BSTR. The caller therefore holds an ordinary .NET string with no native memory to
        /// release.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x31)]
        public virtual extern string GetCellString(int Col, int Row, int Sheet);
        /// <summary>
        /// A double return needs no conversion; the value comes back as the control produced it.
        /// GetCellDataType below returns an int code whose meanings are defined by the control, not
        /// in this class. Compare it only against values the control documents.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern double GetCellDouble(int Col, int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x33)]
        public virtual extern int GetCellDataType(int Col, int Row, int Sheet);
        /// <summary>
        /// This starts the long run of per-cell attribute pairs that continues to SetCellIME and
        /// GetCellIME. Each setter takes the Col, Row, Sheet triple plus a trailing int named para,
        /// and each getter takes the same triple and returns an int. The encoding of para is the
        /// control's, so this class cannot check that a value is in range.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x34)]
        public virtual extern void SetCellAlign(int Col, int Row, int Sheet, int para);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x35)]
        public virtual extern int GetCellAlign(int Col, int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x36)]
        public virtual extern void SetCellTextStyle(int Col, int Row, int Sheet, int para);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x37)]
        public virtual extern int GetCellTextStyle(int Col, int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x38)]
        public virtual extern void SetCellNumType(int Col, int Row, int Sheet, int para);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x39)]
        public virtual extern int GetCellNumType(int Col, int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3a)]
        public virtual extern void SetCellDigital(int Col, int Row, int Sheet, int para);
        [DispId(0x3b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellDigital(int Col, int Row, int Sheet);
        /// <summary>
        /// Written in decimal, 60 equals 0x3c and sits between 0x3b and 0x3d. The same mixed
        /// notation recurs at 70, 80, 90, 100, 110, 120 and other round numbers without breaking
        /// the sequence.
        /// </summary>
        [DispId(60), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellHideZero(int Col, int Row, int Sheet, int para);
        [DispId(0x3d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellHideZero(int Col, int Row, int Sheet);
        [DispId(0x3e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellSeparator(int Col, int Row, int Sheet, int para);
        [DispId(0x3f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellSeparator(int Col, int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x40)]
        public virtual extern void SetCellMinus(int Col, int Row, int Sheet, int para);
        [DispId(0x41), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellMinus(int Col, int Row, int Sheet);
        [DispId(0x42), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellCurrency(int Col, int Row, int Sheet, int para);
        [DispId(0x43), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellCurrency(int Col, int Row, int Sheet);
        [DispId(0x44), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellDateStyle(int Col, int Row, int Sheet, int para);
        [DispId(0x45), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellDateStyle(int Col, int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(70)]
        public virtual extern void SetCellTimeStyle(int Col, int Row, int Sheet, int para);
        [DispId(0x47), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellTimeStyle(int Col, int Row, int Sheet);
        [DispId(0x48), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellSpecial(int Col, int Row, int Sheet, int para);
        [DispId(0x49), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellSpecial(int Col, int Row, int Sheet);
        /// <summary>
        /// Text, back and border colours on cells are a plain int para here, while the chart colour
        /// members further down name their parameter rgb. Nothing in this class converts between a
        /// colour index and a colour value. GetColor and FindColorIndex below take and return ints,
        /// so a caller has to know which form each member expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4a)]
        public virtual extern void SetCellTextColor(int Col, int Row, int Sheet, int para);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4b)]
        public virtual extern int GetCellTextColor(int Col, int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4c)]
        public virtual extern void SetCellBackColor(int Col, int Row, int Sheet, int para);
        [DispId(0x4d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellBackColor(int Col, int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4e)]
        public virtual extern void SetCellFont(int Col, int Row, int Sheet, int para);
        [DispId(0x4f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellFont(int Col, int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(80)]
        public virtual extern void SetCellFontStyle(int Col, int Row, int Sheet, int para);
        [DispId(0x51), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellFontStyle(int Col, int Row, int Sheet);
        /// <summary>
        /// The font size is a float (single precision), unlike the int para of its neighbours. A
        /// value such as 10.5f is exact, but a double variable has to be cast to float before it
        /// can be passed, because C# does not narrow double to float implicitly. GetCellFontSize
        /// returns the same float type.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x52)]
        public virtual extern void SetCellFontSize(int Col, int Row, int Sheet, float para);
        [DispId(0x53), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern float GetCellFontSize(int Col, int Row, int Sheet);
        /// <summary>
        /// The border members insert a Pos argument between the sheet and the value.
        /// SetCellBorder(c, r, s, pos, value) takes five ints and GetCellBorder(c, r, s, pos) takes
        /// four. Dropping Pos or moving it still compiles, since every argument is an int.
        /// </summary>
        [DispId(0x54), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellBorder(int Col, int Row, int Sheet, int Pos, int para);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x55)]
        public virtual extern int GetCellBorder(int Col, int Row, int Sheet, int Pos);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x56)]
        public virtual extern void SetCellBorderClr(int Col, int Row, int Sheet, int Pos, int para);
        [DispId(0x57), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellBorderClr(int Col, int Row, int Sheet, int Pos);
        [DispId(0x58), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellInput(int Col, int Row, int Sheet, int para);
        [DispId(0x59), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellInput(int Col, int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(90)]
        public virtual extern void SetCellValidChars(int Col, int Row, int Sheet, int para);
        [DispId(0x5b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellValidChars(int Col, int Row, int Sheet);
        [DispId(0x5c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellCase(int Col, int Row, int Sheet, int para);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x5d)]
        public virtual extern int GetCellCase(int Col, int Row, int Sheet);
        /// <summary>
        /// This setter takes two target coordinates after the usual triple and returns nothing.
        /// GetCellNextPos, much further down, reads the same pair back through ref parameters in
        /// the same nextcol, nextrow order.
        /// </summary>
        [DispId(0x5e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellNextPos(int Col, int Row, int Sheet, int nextcol, int nextrow);
        [DispId(0x5f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellIME(int Col, int Row, int Sheet, int para);
        [DispId(0x60), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellIME(int Col, int Row, int Sheet);
        /// <summary>
        /// Row height breaks the usual order: type first, then the height value, then row, then
        /// sheet. SetRowHeight(0, 20, 5, 1) passes type 0, height 20, row 5, sheet 1. GetRowHeight
        /// drops the value, leaving (type, Row, Sheet). SetDefaultRowHeight further down puts Sheet
        /// first instead, (Sheet, type, Height), so the three height calls each order their
        /// arguments differently.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x61)]
        public virtual extern void SetRowHeight(int type, int h, int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x62)]
        public virtual extern void SetColWidth(int type, int w, int Col, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x63)]
        public virtual extern int GetRowHeight(int type, int Row, int Sheet);
        [DispId(100), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetColWidth(int type, int Col, int Sheet);
        /// <summary>
        /// The best-width and best-height members take only a column or row index with no sheet and
        /// no type. GetColWidth and GetRowHeight take both. The sheet these two measure is
        /// therefore not chosen by the caller.
        /// </summary>
        [DispId(0x65), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetColBestWidth(int Col);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x66)]
        public virtual extern int GetRowBestHeight(int Row);
        /// <summary>
        /// The view and cursor members here, GetLeftCol through MoveToCell, take no sheet argument,
        /// and the getters take no arguments at all. Whatever sheet they read or move on is decided
        /// inside the control. SetCurSheet and GetCurSheet just below are the sheet-selection
        /// members this class exposes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x67)]
        public virtual extern int GetLeftCol();
        [DispId(0x68), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetTopRow();
        [DispId(0x69), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetLeftCol(int Col);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x6a)]
        public virtual extern void SetTopRow(int Row);
        [DispId(0x6b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCurrentCol();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x6c)]
        public virtual extern int GetCurrentRow();
        [DispId(0x6d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void MoveToCell(int Col, int Row);
        [DispId(110), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCurSheet(int Sheet);
        [DispId(0x6f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCurSheet();
        /// <summary>
        /// Range members name the corners Col1, Row1, Col2, Row2, column before row for each
        /// corner. CopyRange(1, 1, 4, 10) spans columns 1 to 4 and rows 1 to 10. CutRange,
        /// SelectRange, MergeCells, UnmergeCells, PrintRange and ChartGuide use the same order, and
        /// none of them take a sheet.
        /// </summary>
        [DispId(0x70), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void CopyRange(int Col1, int Row1, int Col2, int Row2);
        [DispId(0x71), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void CutRange(int Col1, int Row1, int Col2, int Row2);
        /// <summary>
        /// Paste places the clipboard contents at one target cell and takes three int options after
        /// the coordinates: type, samesize and skipblank. They are ints rather than bool, so a flag
        /// is passed as 0 or 1. mfPaste near the end of the class has the identical parameter list.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x72)]
        public virtual extern void Paste(int Col, int Row, int type, int samesize, int skipblank);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x73)]
        public virtual extern void SelectRange(int Col1, int Row1, int Col2, int Row2);
        /// <summary>
        /// Each ref int is marshaled as a pointer that the control writes back through. Because
        /// these are ref and not out, C# requires every variable to be assigned before the call.
        /// For example, declare int c1 = 0, r1 = 0, c2 = 0, r2 = 0, then pass ref c1 and the rest
        /// in the order startcol, startrow, endCol, endRow.
        /// </summary>
        [DispId(0x74), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void GetSelectRange(ref int startcol, ref int startrow, ref int endCol, ref int endRow);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x75)]
        public virtual extern void ClearSelection();
        /// <summary>
        /// The result is an int, not a bool, so C# will not accept it directly in an if. Write
        /// IsCellSelected(c, r) != 0. IsFormulaCell, IsModified, IsSheetProtect and the row and
        /// column page-break tests below return int the same way.
        /// </summary>
        [DispId(0x76), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int IsCellSelected(int Col, int Row);
        [DispId(0x77), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void CalculateAll();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(120)]
        public virtual extern void CalculateSheet(int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x79)]
        public virtual extern int IsFormulaCell(int Col, int Row, int Sheet);
        /// <summary>
        /// The formula text goes in as a BSTR together with a cell context, and the result comes
        /// back as the return value. The ref int type is written by the control alongside the
        /// result, so the caller must initialise it and read it after the call. CalcNumFormula just
        /// below mirrors this with a double result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x7a)]
        public virtual extern string CalcStrFormula([MarshalAs(UnmanagedType.BStr)] string Text, int Col, int Row, int Sheet, ref int type);
        [DispId(0x7b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern double CalcNumFormula([MarshalAs(UnmanagedType.BStr)] string Text, int Col, int Row, int Sheet, ref int type);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x7c)]
        public virtual extern void MergeCells(int Col1, int Row1, int Col2, int Row2);
        [DispId(0x7d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void UnmergeCells(int Col1, int Row1, int Col2, int Row2);
        /// <summary>
        /// Besides its int return, this writes the four corners of the range containing the given
        /// cell into the ref arguments, in the order startcol, startrow, endCol, endRow.
        /// GetMergeRange2 near the end adds a trailing page argument and keeps the same output
        /// order.
        /// </summary>
        [DispId(0x7e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetMergeRange(int Col, int Row, ref int startcol, ref int startrow, ref int endCol, ref int endRow);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x7f)]
        public virtual extern string GetOcxFileName();
        /// <summary>
        /// The file import and export members return an int whose meaning the control defines, and
        /// no exception is raised for a status value. Callers that need to know the outcome must
        /// inspect the returned int themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x80)]
        public virtual extern int ImportExcelFile([MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x81), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int ExportExcelFile([MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Both the file name and the password are marshaled as BSTRs. SaveFile just below takes an
        /// int closefile flag rather than a bool. The Ex methods further down insert a password
        /// BSTR right after the file name.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(130)]
        public virtual extern int OpenFile([MarshalAs(UnmanagedType.BStr)] string FileName, [MarshalAs(UnmanagedType.BStr)] string Password);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x83)]
        public virtual extern int SaveFile([MarshalAs(UnmanagedType.BStr)] string FileName, int closefile);
        /// <summary>
        /// The print members take option flags as int, for example PrintSheet(withdlg, valuesheet)
        /// and PrintPreview(pageset, valuesheet). PrintPreviewEx further down keeps those two ints
        /// and appends a bool bEmbed, which marshals differently from the int flags.
        /// </summary>
        [DispId(0x84), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintSheet(int withdlg, int valuesheet);
        [DispId(0x85), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintPreview(int pageset, int valuesheet);
        [DispId(0x86), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintPageSetup();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x87)]
        public virtual extern int PrintSetPaper(int PaperSize);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x88)]
        public virtual extern int PrintGetPaper();
        /// <summary>
        /// The print scale is a double, while the screen scale uses SetScreenScale(SheetIndex,
        /// double) and the preview scale uses SetInitPreviewScale(short). These three scale members
        /// therefore take three different numeric types, and passing a double to the short one
        /// needs an explicit cast.
        /// </summary>
        [DispId(0x89), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintSetScale(double Scale);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x8a)]
        public virtual extern double PrintGetScale();
        [DispId(0x8b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintSetOrient(int orient);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(140)]
        public virtual extern int PrintGetOrient();
        /// <summary>
        /// Header and footer text go in as three separate BSTRs for the left, middle and right
        /// parts. PrintGetHeader and PrintGetFooter further down each return a single string, and
        /// this class does not show how the three parts are combined into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x8d)]
        public virtual extern void PrintSetHead([MarshalAs(UnmanagedType.BStr)] string left, [MarshalAs(UnmanagedType.BStr)] string mid, [MarshalAs(UnmanagedType.BStr)] string right);
        [DispId(0x8e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintSetFoot([MarshalAs(UnmanagedType.BStr)] string left, [MarshalAs(UnmanagedType.BStr)] string mid, [MarshalAs(UnmanagedType.BStr)] string right);
        [DispId(0x8f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetPrinter([MarshalAs(UnmanagedType.BStr)] string printername);
        [DispId(0x90), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintRange(int Col1, int Row1, int Col2, int Row2);
        [DispId(0x91), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintSetAlign(int horiz, int vert);
        /// <summary>
        /// Font, size, style and colour are four ints. PrintGetHeaderFont further down returns a
        /// bool and writes the same four values back through ref parameters in the same order, so a
        /// value read there can be passed straight back here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x92)]
        public virtual extern void PrintSetHeaderFont(int Font, int Size, int style, int color);
        [DispId(0x93), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintSetMargin(int top, int left, int bottom, int right);
        /// <summary>
        /// Each print-title setter takes an inclusive-looking start and end pair, rows for top and
        /// bottom and columns for left and right. PrintGetTopTitle, PrintGetBottomTitle,
        /// PrintGetLeftTitle and PrintGetRightTitle further down return the pairs through ref ints
        /// in the same order.
        /// </summary>
        [DispId(0x94), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintSetTopTitle(int startrow, int endRow);
        [DispId(0x95), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintSetBottomTitle(int startrow, int endRow);
        [DispId(150), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintSetLeftTitle(int startcol, int endCol);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x97)]
        public virtual extern void PrintSetRightTitle(int startcol, int endCol);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x98)]
        public virtual extern void PrintLabel(int toplabel, int sidelabel);
        /// <summary>
        /// PrintPara takes four int flags in the order Border, singlecolor, extendcell, printall,
        /// and GetPrintPara further down returns a single int. PrintPara1 near the end takes (para,
        /// Sheet). The print-parameter members therefore read and write through different shapes.
        /// </summary>
        [DispId(0x99), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintPara(int Border, int singlecolor, int extendcell, int printall);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x9a)]
        public virtual extern void PrintPageBreak(int breakatstart);
        [DispId(0x9b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintAdjustPageLen(int len);
        /// <summary>
        /// The undo members take no arguments, so the history they act on is held by the control.
        /// GetUndoState and GetRedoState return ints and EnableUndo takes an int, so a caller tests
        /// the states with != 0.
        /// </summary>
        [DispId(0x9c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void Undo();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x9d)]
        public virtual extern void Redo();
        [DispId(0x9e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void DiscardUndo();
        [DispId(0x9f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetUndoState();
        [DispId(0xa0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetRedoState();
        /// <summary>
        /// The parameter shares the method's name, EnableUndo, which C# allows. A caller using
        /// named arguments writes EnableUndo(EnableUndo: 1).
        /// </summary>
        [DispId(0xa1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void EnableUndo(int EnableUndo);
        /// <summary>
        /// All three credentials are BSTRs and the result is an int status. Because the marshaler
        /// copies each string into a native BSTR, the values exist in both managed and native
        /// memory for the duration of the call.
        /// </summary>
        [DispId(0xa2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int Login([MarshalAs(UnmanagedType.BStr)] string UserName, [MarshalAs(UnmanagedType.BStr)] string ProductId, [MarshalAs(UnmanagedType.BStr)] string Password);
        [DispId(0xa3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetDefaultFont(int Font, int Size);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xa4)]
        public virtual extern void ReDraw();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0xa5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetFontName(int fontindex);
        /// <summary>
        /// A font is looked up by name, with an int Add flag. GetFontName goes the other way, from
        /// an index to a name, and GetColor and FindColorIndex form the same index-value pair for
        /// colours. The int returned by FindFontIndex has the same type as the font para taken by
        /// SetCellFont.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xa6)]
        public virtual extern int FindFontIndex([MarshalAs(UnmanagedType.BStr)] string Name, int Add);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xa7)]
        public virtual extern int GetColor(int colorindex);
        [DispId(0xa8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int FindColorIndex(int color, int Add);
        /// <summary>
        /// The menu entry is an int id, BSTR text and int flags. The class does not show how a
        /// chosen entry is reported back; that goes through the event interface named on the class.
        /// </summary>
        [DispId(0xa9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AddPopMenu(int id, [MarshalAs(UnmanagedType.BStr)] string Text, int flags);
        /// <summary>
        /// The database members take no connection or rowset handle: OpenDatabase takes a
        /// connection string, OpenRowset a SQL string, and the navigation and field members only
        /// field indexes. Which connection and rowset they act on is therefore held inside the
        /// control between calls, not passed by the caller.
        /// </summary>
        [DispId(170), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int OpenDatabase([MarshalAs(UnmanagedType.BStr)] string connectstr);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0xab), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetTables();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0xac), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetTableFields([MarshalAs(UnmanagedType.BStr)] string tablename);
        /// <summary>
        /// The SQL text crosses as a BSTR along with int type and Option values. Its int result has
        /// the same type as the RecordSet parameters of SetDroplistCell2 and SetDropWndCell further
        /// down, though this class does not show that one feeds the other.
        /// </summary>
        [DispId(0xad), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int OpenRowset([MarshalAs(UnmanagedType.BStr)] string sqlstr, int type, int Option);
        [DispId(0xae), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int MoveFirst();
        [DispId(0xaf), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int MoveLast();
        /// <summary>
        /// Fields are addressed by an int index. GetFieldCount and GetFieldName further down give
        /// the count and names, so a loop from 0 or 1 up to the count is the caller's job, and
        /// which base the control uses is not shown here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xb0)]
        public virtual extern int GetFieldDataType(int fieldindex);
        [DispId(0xb1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern double GetFieldFloat(int fieldindex);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xb2)]
        public virtual extern string GetFieldString(int fieldindex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xb3)]
        public virtual extern int SetFieldFloat(int fieldindex, double Value);
        [DispId(180), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetFieldString(int fieldindex, [MarshalAs(UnmanagedType.BStr)] string @string);
        [DispId(0xb5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int AddRecord();
        [DispId(0xb6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int DeleteRecord();
        [DispId(0xb7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int Commit();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xb8)]
        public virtual extern void CloseDatabase();
        [DispId(0xb9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void CloseRowset();
        /// <summary>
        /// FHidden hides this member from type-library browsers but does not stop calls. It is
        /// still a public virtual member here and reachable through its DispId.
        /// </summary>
        [DispId(0xba), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void Localize([MarshalAs(UnmanagedType.BStr)] string language);
        /// <summary>
        /// This member takes seven arguments: the cell triple, a button caption BSTR, an int
        /// action, a BSTR strpara and an int Option. GetBtnCellString further down reads a string
        /// back from the same kind of cell triple.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xbb)]
        public virtual extern void SetButtonCell(int Col, int Row, int Sheet, [MarshalAs(UnmanagedType.BStr)] string btntext, int action, [MarshalAs(UnmanagedType.BStr)] string strpara, int Option);
        [DispId(0xbc), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetRadioCell(int Col, int Row, int Sheet, [MarshalAs(UnmanagedType.BStr)] string list);
        [DispId(0xbd), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetDroplistCell(int Col, int Row, int Sheet, [MarshalAs(UnmanagedType.BStr)] string list, int Option);
        /// <summary>
        /// This variant takes an int RecordSet instead of the BSTR list taken by SetDroplistCell.
        /// SetDropWndCell below adds a KeyCol between RecordSet and Option.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(190)]
        public virtual extern void SetDroplistCell2(int Col, int Row, int Sheet, int RecordSet, int Option);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xbf)]
        public virtual extern void SetCheckCell(int Col, int Row, int Sheet, [MarshalAs(UnmanagedType.BStr)] string Text, int Option);
        /// <summary>
        /// Min, Max and step are doubles, so fractional steps such as 0.5 can be passed.
        /// SetSpinCellEx further down appends an int Option and keeps these six parameters in the
        /// same order.
        /// </summary>
        [DispId(0xc0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetSpinCell(int Col, int Row, int Sheet, double Min, double Max, double step);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xc1)]
        public virtual extern void SetDropWndCell(int Col, int Row, int Sheet, int RecordSet, int KeyCol, int Option);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xc2)]
        public virtual extern void SetNormalCell(int Col, int Row, int Sheet);
        [DispId(0xc3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellType(int Col, int Row, int Sheet);
        /// <summary>
        /// The four trailing ints are ordered top, left, bottom, right, the same order as
        /// PrintSetMargin. GetCellRect further down returns its box as left, top, right, bottom, so
        /// values cannot be copied positionally between the two shapes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xc4)]
        public virtual extern void SetBarCodeCell(int Col, int Row, int Sheet, int codetype, [MarshalAs(UnmanagedType.BStr)] string codetext, int top, int left, int bottom, int right);
        /// <summary>
        /// The RS members identify a set by a BSTR name when defining it and by an int index when
        /// using it. RSGetSetIndex converts a name to an index, and RSLinkSet, RSDeleteSet and the
        /// rssetindex arguments take that index. RSDefXmlSet further down is a third way to define
        /// a set.
        /// </summary>
        [DispId(0xc5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int RSDefCellSet([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string FileName, [MarshalAs(UnmanagedType.BStr)] string RangeStr);
        [DispId(0xc6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int RSDefDBSet([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string connectstr, [MarshalAs(UnmanagedType.BStr)] string sqlstr);
        [DispId(0xc7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void RSDeleteSet(int rssetindex);
        /// <summary>
        /// RSLinkSet takes eight ints: the cell triple, the set index, linktype, then cols, rows
        /// and Option. Every argument is an int, so the compiler cannot catch a transposed pair
        /// such as cols and rows.
        /// </summary>
        [DispId(200), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int RSLinkSet(int Col, int Row, int Sheet, int rssetindex, int linktype, int cols, int rows, int Option);
        [DispId(0xc9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void RSAccess(int Col, int Row, int Sheet, int action);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xca)]
        public virtual extern int RSGetSetIndex([MarshalAs(UnmanagedType.BStr)] string rssetname);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xcb)]
        public virtual extern void RSDelLink(int Col, int Row, int Sheet);
        [DispId(0xcc), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ChartGuide(int Col1, int Row1, int Col2, int Row2);
        /// <summary>
        /// The chart cell is addressed by the usual triple, and its data range follows as datac1,
        /// datar1, datac2, datar2, column before row for each corner, then axisdatadir.
        /// GetChartDataRange below returns the same four corners through refs.
        /// </summary>
        [DispId(0xcd), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetChartCell(int Col, int Row, int Sheet, int datac1, int datar1, int datac2, int datar2, int axisdatadir);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xce)]
        public virtual extern void SetChartAxisDir(int Col, int Row, int Sheet, int dir);
        [DispId(0xcf), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetChartAxisDir(int Col, int Row, int Sheet);
        /// <summary>
        /// Three BSTRs follow the ints in the order Title, Foot, yAxisTitle. Since all three are
        /// strings, swapping them compiles without complaint.
        /// </summary>
        [DispId(0xd0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetChartGeneralData(int Col, int Row, int Sheet, int ChartType, int xAxisAttr, [MarshalAs(UnmanagedType.BStr)] string Title, [MarshalAs(UnmanagedType.BStr)] string Foot, [MarshalAs(UnmanagedType.BStr)] string yAxisTitle);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xd1)]
        public virtual extern int GetChartDataRange(int Col, int Row, int Sheet, ref int Col1, ref int Row1, ref int Col2, ref int Row2);
        /// <summary>
        /// The user-function members pass definitions and results as BSTRs and doubles.
        /// SetFuncResult(double, string, type) carries both a numeric and a string slot plus an int
        /// type. GetFuncStringPara and GetFuncDoublePara read a parameter by index and write an
        /// isdefault flag through a ref int that must be initialised first.
        /// </summary>
        [DispId(210), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int DefineFunctions([MarshalAs(UnmanagedType.BStr)] string deftext);
        [DispId(0xd3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetFuncGuide([MarshalAs(UnmanagedType.BStr)] string guidestr, int cursorpos);
        [DispId(0xd4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetFuncResult(double floatvalue, [MarshalAs(UnmanagedType.BStr)] string StrValue, int type);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xd5)]
        public virtual extern string GetFuncStringPara(int Index, ref int isdefault);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xd6)]
        public virtual extern double GetFuncDoublePara(int Index, ref int isdefault);
        /// <summary>
        /// MovePrev and MoveNext carry DispIds 0xd7 and 0xd8, far from MoveFirst and MoveLast at
        /// 0xae and 0xaf. DispIds here follow no grouping by topic, so the position of a member in
        /// this file says nothing about its number.
        /// </summary>
        [DispId(0xd7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int MovePrev();
        [DispId(0xd8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int MoveNext();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xd9)]
        public virtual extern int GetFieldCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0xda), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetFieldName(int fieldindex);
        /// <summary>
        /// These return bool. In COM interop a bool is marshaled as a VARIANT_BOOL by default, and
        /// the runtime maps it to true or false. This differs from the many int-returning tests
        /// such as IsCellSelected, which must be compared with 0.
        /// </summary>
        [DispId(0xdb), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool IsEOF();
        [DispId(0xdc), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool IsBOF();
        [DispId(0xdd), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void FindDialog(int withReplaceButton);
        [DispId(0xde), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void CloseFindDialog();
        /// <summary>
        /// The image members pass images by an int index. AddImage returns an int and SetCellImage,
        /// SetBackImage, DeleteImage and SaveImageFile take one. SetCellImage's four trailing ints,
        /// imageindex, style, halign and valign, come back from GetCellImage further down through
        /// refs in the same order.
        /// </summary>
        [DispId(0xdf), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellImage(int Col, int Row, int Sheet, int imageindex, int style, int halign, int valign);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xe0)]
        public virtual extern int AddImage([MarshalAs(UnmanagedType.BStr)] string ImageFile);
        /// <summary>
        /// Cell text, URL and tip are three consecutive BSTRs, so their order is the only thing
        /// telling them apart. GetCellHyperLink below returns one string.
        /// </summary>
        [DispId(0xe1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellHyperLink(int Col, int Row, int Sheet, [MarshalAs(UnmanagedType.BStr)] string celltext, [MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string Tip);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xe2)]
        public virtual extern void SetCellNote(int Col, int Row, int Sheet, [MarshalAs(UnmanagedType.BStr)] string Note);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0xe3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetCellNote(int Col, int Row, int Sheet);
        [DispId(0xe4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetTotalSheets();
        /// <summary>
        /// The sort direction flag comes first, then the key column, then the range corners as
        /// startcol, startrow, endCol, endRow. SortCol(1, 3, 1, 1, 5, 100) passes flag 1, key
        /// column 3, and a range from column 1 row 1 to column 5 row 100. SortRow swaps the key
        /// column for a key row.
        /// </summary>
        [DispId(0xe5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SortCol(int assending, int Col, int startcol, int startrow, int endCol, int endRow);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(230)]
        public virtual extern void SortRow(int assending, int Row, int startcol, int startrow, int endCol, int endRow);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0xe7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetCellHyperLink(int Col, int Row, int Sheet);
        /// <summary>
        /// The view toggles put the int show flag first and the sheet second, and each getter takes
        /// only the sheet and returns an int state. ShowPageBreak below takes no sheet at all. The
        /// chart Show members further down take a bool instead of an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xe8)]
        public virtual extern void ShowSheetLabel(int show, int Sheet);
        [DispId(0xe9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetSheetLabelState(int Sheet);
        [DispId(0xea), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowTopLabel(int show, int Sheet);
        [DispId(0xeb), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetTopLabelState(int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xec)]
        public virtual extern void ShowSideLabel(int show, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xed)]
        public virtual extern int GetSideLabelState(int Sheet);
        [DispId(0xee), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowVScroll(int show, int Sheet);
        [DispId(0xef), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetVScrollState(int Sheet);
        [DispId(240), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowHScroll(int show, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xf1)]
        public virtual extern int GetHScrollState(int Sheet);
        [DispId(0xf2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowGridLine(int show, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xf3)]
        public virtual extern int GetGridLineState(int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xf4)]
        public virtual extern void ShowPageBreak(int show);
        [DispId(0xf5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetPageBreakState();
        /// <summary>
        /// Sheet labels put the sheet first and the BSTR label second, the reverse of the Show
        /// toggles above. GetSheetIndex and SetCurSheetEx further down look a sheet up by this
        /// label text.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xf6)]
        public virtual extern void SetSheetLabel(int Sheet, [MarshalAs(UnmanagedType.BStr)] string label);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xf7)]
        public virtual extern string GetSheetLabel(int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xf8)]
        public virtual extern int IsModified();
        [DispId(0xf9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetDefaultRowHeight(int Sheet, int type, int Height);
        [DispId(250), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetDefaultColWidth(int Sheet, int type, int Width);
        /// <summary>
        /// Page breaks take an index and an int Set flag, with no sheet argument. The
        /// IsRowPageBreak and IsColPageBreak tests return int.
        /// </summary>
        [DispId(0xfb), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetRowPageBreak(int Row, int Set);
        [DispId(0xfc), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int IsRowPageBreak(int Row);
        [DispId(0xfd), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetColPageBreak(int Col, int Set);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0xfe)]
        public virtual extern int IsColPageBreak(int Col);
        /// <summary>
        /// Fixed rows and columns are set by a start and end pair. GetFixedCol and GetFixedRow
        /// return an int and write that pair back through ref ints, which must be initialised
        /// before the call.
        /// </summary>
        [DispId(0xff), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetFixedCol(int startcol, int endCol);
        [DispId(0x100), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetFixedCol(ref int startcol, ref int endCol);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x101)]
        public virtual extern void SetFixedRow(int startrow, int endRow);
        [DispId(0x102), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetFixedRow(ref int startrow, ref int endRow);
        /// <summary>
        /// The selection mode puts the sheet first, (Sheet, Mode), the opposite of the Show toggles
        /// above.
        /// </summary>
        [DispId(0x103), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetSelectMode(int Sheet, int Mode);
        [DispId(260), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetSelectMode(int Sheet);
        /// <summary>
        /// Grid lines are drawn over a start and end range with type, Size and colorindex.
        /// ClearGridLine takes the same range and type but no size or colour.
        /// </summary>
        [DispId(0x105), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void DrawGridLine(int startcol, int startrow, int endCol, int endRow, int type, int Size, int colorindex);
        [DispId(0x106), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ClearGridLine(int startcol, int startrow, int endCol, int endRow, int type);
        [DispId(0x107), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void D(int Col, int Row, int Sheet, double dblValue);
        [DispId(0x108), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void S(int Col, int Row, int Sheet, [MarshalAs(UnmanagedType.BStr)] string StrValue);
        /// <summary>
        /// Invalidate, closefile and ResetContent take no arguments, so they act on whatever state
        /// the control holds. The lower-case closefile is a separate member from the closefile
        /// parameter of SaveFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x109)]
        public virtual extern void Invalidate();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x10a)]
        public virtual extern string GetFileName();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x10b)]
        public virtual extern void closefile();
        /// <summary>
        /// Importing sheets from a file passes the file name first and then a start and count. The
        /// To direction further down, AppendSheetToFile, puts start and count first and the file
        /// name after, so the two directions order their arguments differently.
        /// </summary>
        [DispId(0x10c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int AppendSheetFromFile([MarshalAs(UnmanagedType.BStr)] string FileName, int Start, int Count);
        [DispId(0x10d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void CopySheet(int dest, int src);
        [DispId(270), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetSheetIndex(int oldindex, int newindex);
        [DispId(0x10f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void FormulaWizard(int Col, int Row);
        /// <summary>
        /// ProtectSheet returns nothing while UnProtectSheet returns an int, so only the unprotect
        /// call reports an outcome. IsSheetProtect returns an int state for a sheet index.
        /// </summary>
        [DispId(0x110), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ProtectSheet(int Index, [MarshalAs(UnmanagedType.BStr)] string Pwd);
        [DispId(0x111), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int UnProtectSheet(int Index, [MarshalAs(UnmanagedType.BStr)] string Pwd);
        [DispId(0x112), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int IsSheetProtect(int Index);
        /// <summary>
        /// The screen scale is per sheet, sheet first and then a double. GetScreenScale further
        /// down returns the same double for a sheet index.
        /// </summary>
        [DispId(0x113), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetScreenScale(int SheetIndex, double Scale);
        [DispId(0x114), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ResetContent();
        [DispId(0x115), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int ImportTextDlg();
        /// <summary>
        /// The text import takes type, separator, file name and maxcols. ExportTextFile further
        /// down puts the separator before the file name and ends with valuestyle. Both strings are
        /// BSTRs, so the separator and file name can be swapped without a compile error.
        /// </summary>
        [DispId(0x116), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int ImportTextFile(int type, [MarshalAs(UnmanagedType.BStr)] string splitstr, [MarshalAs(UnmanagedType.BStr)] string FileName, int maxcols);
        [DispId(0x117), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int ImportExcelDlg();
        /// <summary>
        /// The Dlg members take no arguments and many return an int. Any input they use comes from
        /// the user through the control's own dialogs, not from the caller.
        /// </summary>
        [DispId(0x118), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int BacthExcelDlg();
        [DispId(0x119), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int ExportTextDlg();
        [DispId(0x11a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int ExportHtmlFile([MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x11b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int ExportTextFile([MarshalAs(UnmanagedType.BStr)] string splitstr, [MarshalAs(UnmanagedType.BStr)] string FileName, int valuestyle);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x11c)]
        public virtual extern int ExportExcelDlg();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x11d)]
        public virtual extern string InsertSpecialCharDlg();
        /// <summary>
        /// InsertString and GoTo return bool, marshaled as VARIANT_BOOL. GoTo takes the target cell
        /// as a BSTR label plus a sheet int, rather than as column and row ints.
        /// </summary>
        [DispId(0x11e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool InsertString(int Col, int Row, [MarshalAs(UnmanagedType.BStr)] string Str);
        [DispId(0x11f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool GoTo([MarshalAs(UnmanagedType.BStr)] string Cell, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x120)]
        public virtual extern void Clear(int Option);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x121)]
        public virtual extern void Fill(int Option);
        [DispId(290), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void CellPropertyDlg();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x123)]
        public virtual extern int BatchInputFormulaDlg();
        [DispId(0x124), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void FormulaFillSerial();
        [DispId(0x125), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellFormulaShowDlg();
        [DispId(0x126), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellFormulaColorDlg();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x127)]
        public virtual extern void FormulaListDlg();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x128)]
        public virtual extern int SortStyleSheetDlg();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x129)]
        public virtual extern int SortValueSheetDlg();
        [DispId(0x12a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int BlanceDlg();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x12b)]
        public virtual extern int RangeRotateDlg();
        [DispId(300), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int RangeSortDlg();
        [DispId(0x12d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int RangeQueryDlg();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x12e)]
        public virtual extern int RangeClassSumDlg();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x12f)]
        public virtual extern int Range3DSumDlg();
        [DispId(0x130), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int Range3DViewDlg();
        [DispId(0x131), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int Range3DEasySumDlg();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x132)]
        public virtual extern int Range3DQueryDlg();
        [DispId(0x133), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void Sheet3DQueryDlg();
        [DispId(0x134), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void FillSerialDlg();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x135)]
        public virtual extern int WzdGetDataFromDBDlg();
        [DispId(310), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int WzdBigFontDlg();
        [DispId(0x137), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int WzdLabelDlg();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x138)]
        public virtual extern void WzdBarCodeDlg();
        [DispId(0x139), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int WzdChartDlg();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x13a)]
        public virtual extern void FillBetweenSheet();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x13b)]
        public virtual extern void DrawLineDlg();
        [DispId(0x13c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int HyperlinkDlg();
        /// <summary>
        /// CellToLabel turns a column and row into a BSTR label, and LabelToCell parses one back
        /// into ref column and row ints, returning bool. Because their types match, a label from
        /// the first can be fed to the second. The label format itself is defined by the control.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x13d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string CellToLabel(int Col, int Row);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x13e)]
        public virtual extern bool LabelToCell([MarshalAs(UnmanagedType.BStr)] string CellLabel, ref int Col, ref int Row);
        [DispId(0x13f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern double GetScreenScale(int SheetIndex);
        [DispId(320), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void DeleteImage(int Index);
        /// <summary>
        /// Hiding and unhiding take an inclusive-looking start and end pair and no sheet.
        /// IsRowHidden and IsColHidden further down do take a sheet.
        /// </summary>
        [DispId(0x141), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetRowHidden(int startrow, int endRow);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x142)]
        public virtual extern void SetRowUnhidden(int startrow, int endRow);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x143)]
        public virtual extern void SetColHidden(int startcol, int endCol);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x144)]
        public virtual extern void SetColUnhidden(int startcol, int endCol);
        [DispId(0x145), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void FormatPainter();
        /// <summary>
        /// The background image setter ends with the sheet. GetBackImage further down starts with
        /// the sheet, (Sheet, ref imageindex, ref Option), and returns an int.
        /// </summary>
        [DispId(326), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetBackImage(int imageindex, int Option, int SheetIndex);
        /// <summary>
        /// GetFormula returns the formula text as a BSTR, and SetFormula further down takes Text
        /// last and returns an int. GetAllFormulas and SetAllFormulas near the end work on the
        /// whole set as one string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x147)]
        public virtual extern string GetFormula(int Col, int Row, int Sheet);
        [DispId(0x148), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetModified(int flag);
        [DispId(0x149), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void DelUserFunction([MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// The Ex cell readers put a file name in front of the usual triple. The plain readers
        /// GetCellDataType, GetCellDouble and GetCellString take the triple alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(330)]
        public virtual extern int GetCellDataTypeEx([MarshalAs(UnmanagedType.BStr)] string FileName, int Col, int Row, int Sheet);
        [DispId(0x14b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern double GetCellDoubleEx([MarshalAs(UnmanagedType.BStr)] string FileName, int Col, int Row, int Sheet);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x14c)]
        public virtual extern string GetCellStringEx([MarshalAs(UnmanagedType.BStr)] string FileName, int Col, int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x14d)]
        public virtual extern void SetCellImageDlg();
        [DispId(0x14e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetGridBackImageDlg();
        [DispId(0x14f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetFormula(int Col, int Row, int Sheet, [MarshalAs(UnmanagedType.BStr)] string Text);
        /// <summary>
        /// SaveSheet takes the sheet index first and the file name second, and returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x150)]
        public virtual extern int SaveSheet(int SheetIndex, [MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Colour expressions live in a table addressed by int index. SetColorExpr and GetColorExpr
        /// write and read an entry, and SetCellTextColorExpr and SetCellBackColorExpr attach an
        /// entry to a cell by that index. SetShowExpr and SetCellShowExpr further down follow the
        /// same index scheme.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x151)]
        public virtual extern void SetColorExpr(int Index, [MarshalAs(UnmanagedType.BStr)] string exprstr);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x152)]
        public virtual extern string GetColorExpr(int Index);
        [DispId(0x153), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellTextColorExpr(int Col, int Row, int Sheet, int colorexprindex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(340)]
        public virtual extern int GetCellTextColorExpr(int Col, int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x155)]
        public virtual extern void SetCellBackColorExpr(int Col, int Row, int Sheet, int colorexprindex);
        [DispId(0x156), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellBackColorExpr(int Col, int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x157)]
        public virtual extern void SetMergeRangePrintAttr(int SheetIndex, int repeat);
        [DispId(0x158), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetMergeRangePrintAttr(int SheetIndex);
        /// <summary>
        /// Cell activity uses the usual triple plus an int flag. GetCellActive returns an int, so
        /// test it with != 0.
        /// </summary>
        [DispId(0x159), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellActive(int Col, int Row, int Sheet, int active);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x15a)]
        public virtual extern int GetCellActive(int Col, int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x15b)]
        public virtual extern void SaveEdit();
        [DispId(0x15c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetShowFormula(int bShow);
        [DispId(0x15d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetShowFormula();
        /// <summary>
        /// [In, Out] with UnmanagedType.Struct passes the object as a VARIANT by reference. The
        /// control receives the current value and the runtime converts whatever it writes back into
        /// a managed object. ReadFromBuffer below takes the same VARIANT type by value, so the
        /// object produced here has the shape that call accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(350)]
        public virtual extern int SaveToBuffer([In, Out, MarshalAs(UnmanagedType.Struct)] ref object data);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x15f)]
        public virtual extern int ReadFromBuffer([MarshalAs(UnmanagedType.Struct)] object data);
        /// <summary>
        /// The print-title getters return void and report only through ref ints, so an initialised
        /// pair comes back holding the control's values. Their order matches the corresponding
        /// setters above.
        /// </summary>
        [DispId(0x160), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintGetTopTitle(ref int startrow, ref int endRow);
        [DispId(0x161), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintGetBottomTitle(ref int startrow, ref int endRow);
        [DispId(0x162), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintGetLeftTitle(ref int startcol, ref int endCol);
        [DispId(0x163), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintGetRightTitle(ref int startcol, ref int endCol);
        [DispId(0x164), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellTextOrientation(int Col, int Row, int Sheet, int textdir);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x165)]
        public virtual extern int GetCellTextOrientation(int Col, int Row, int Sheet);
        /// <summary>
        /// The selected-cell walk passes column and row through refs. GetFirstSelectedCell and
        /// GetNextSelectedCell share the same signature and return int. No handle is passed between
        /// them, so any position in the walk is held by the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x166)]
        public virtual extern int GetFirstSelectedCell(ref int Col, ref int Row);
        [DispId(0x167), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetNextSelectedCell(ref int Col, ref int Row);
        /// <summary>
        /// Find takes the search text and four int options in the order SearchDir, SearchMode,
        /// SearchRange, SearchOption, and returns an int.
        /// </summary>
        [DispId(360), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int Find([MarshalAs(UnmanagedType.BStr)] string SearchText, int SearchDir, int SearchMode, int SearchRange, int SearchOption);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x169)]
        public virtual extern int GetPrintPara();
        [DispId(0x16a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetPrintLabel();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x16b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetPrinter();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x16c)]
        public virtual extern string PrintGetHeader();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x16d)]
        public virtual extern string PrintGetFooter();
        [DispId(0x16e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellPrintHide(int Col, int Row, int Sheet, int Option);
        [DispId(0x16f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellPrintHide(int Col, int Row, int Sheet);
        /// <summary>
        /// The Compages members take a start and end pair, or nothing for the Remove calls. None of
        /// them take a sheet, while ExpandColCompages and ExpandRowCompages further down do take
        /// one.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x170)]
        public virtual extern void AddRowCompages(int Start, int end);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x171)]
        public virtual extern void DeleteRowCompages(int Start, int end);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x172)]
        public virtual extern void AddColCompages(int Start, int end);
        [DispId(0x173), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void DeleteColCompages(int Start, int end);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x174)]
        public virtual extern void RemoveRowCompages();
        [DispId(0x175), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void RemoveColCompages();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x176)]
        public virtual extern void RemoveAllCompages();
        /// <summary>
        /// The Ex label parsers put the sheet first among the outputs, (ref Sheet, ref Col, ref
        /// Row). CellToLabelEx and AreaToLabelEx also put the sheet first. The variable members
        /// below put it last, (Col, Row, Sheet), so check positions when moving values between
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x177)]
        public virtual extern bool LabelToCellEx([MarshalAs(UnmanagedType.BStr)] string CellLabel, ref int Sheet, ref int Col, ref int Row);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x178), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string CellToLabelEx(int Sheet, int Col, int Row);
        /// <summary>
        /// LabelToArea writes the four corners through refs in Col1, Row1, Col2, Row2 order and
        /// returns bool. AreaToLabel reverses it. The Ex forms add a leading sheet.
        /// </summary>
        [DispId(0x179), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool LabelToArea([MarshalAs(UnmanagedType.BStr)] string AreaLabel, ref int Col1, ref int Row1, ref int Col2, ref int Row2);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x17a)]
        public virtual extern bool LabelToAreaEx([MarshalAs(UnmanagedType.BStr)] string AreaLabel, ref int Sheet, ref int Col1, ref int Row1, ref int Col2, ref int Row2);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x17b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string AreaToLabel(int Col1, int Row1, int Col2, int Row2);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(380)]
        public virtual extern string AreaToLabelEx(int Sheet, int Col1, int Row1, int Col2, int Row2);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x17d)]
        public virtual extern void DefineVariableDlg();
        /// <summary>
        /// Named variables come in four kinds, cell, area, double and string, each defined by name.
        /// The Get counterparts return bool and fill ref arguments. DefineAreaVar and GetAreaVar
        /// place the sheet after the four corners.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x17e)]
        public virtual extern bool DefineCellVar([MarshalAs(UnmanagedType.BStr)] string Name, int Col, int Row, int Sheet);
        [DispId(0x17f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool DefineAreaVar([MarshalAs(UnmanagedType.BStr)] string Name, int Col1, int Row1, int Col2, int Row2, int Sheet);
        [DispId(0x180), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool DefineDoubleVar([MarshalAs(UnmanagedType.BStr)] string Name, double Value);
        [DispId(0x181), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool DefineStringVar([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string @string);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x182)]
        public virtual extern bool GetCellVar([MarshalAs(UnmanagedType.BStr)] string Name, ref int Col, ref int Row, ref int Sheet);
        [DispId(0x183), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool GetAreaVar([MarshalAs(UnmanagedType.BStr)] string Name, ref int Col1, ref int Row1, ref int Col2, ref int Row2, ref int Sheet);
        [DispId(0x184), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool GetDoubleVar([MarshalAs(UnmanagedType.BStr)] string Name, ref double Value);
        /// <summary>
        /// A ref string with BStr marshaling sends the current string in as a BSTR and replaces the
        /// managed reference with the string the control writes back. The variable must be assigned
        /// first, so start with string s = "" or an existing value.
        /// </summary>
        [DispId(0x185), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool GetStringVar([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] ref string @string);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x186)]
        public virtual extern void DeleteVar(int Index);
        /// <summary>
        /// EnumVar takes an index and returns bool, writing the variable's name and an int type
        /// through refs. GetVarCount below gives the count for such a loop. DeleteVar takes the
        /// same kind of index.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x187)]
        public virtual extern bool EnumVar(int Index, [MarshalAs(UnmanagedType.BStr)] ref string Name, ref int type);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x188), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string FindCellVar(int Col, int Row, int Sheet);
        [DispId(0x189), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool FindAreaVar(int Col1, int Row1, int Col2, int Row2, int Sheet, [MarshalAs(UnmanagedType.BStr)] ref string Name);
        [DispId(0x18a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetVarCount();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x18b)]
        public virtual extern int GetIndex([MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// The chart members address a chart by a trailing (Index, Sheet) pair, with the value
        /// first: SetChartType(2, 0, 1) passes type 2 for chart 0 on sheet 1. CreateChart returns
        /// bool rather than a new index. GetChartCount and GetTopChartIndex are the members here
        /// that produce chart indexes.
        /// </summary>
        [DispId(0x18c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetChartType(int nType, int Index, int Sheet);
        [DispId(0x18d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetChartType(int Index, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x18e)]
        public virtual extern bool CreateChart(int Col1, int Row1, int Col2, int Row2, int Sheet);
        [DispId(0x18f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool DeleteChart(int Index, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(400)]
        public virtual extern bool ReDrawChart(int Index, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x191)]
        public virtual extern bool SetChartDataArea(int Col1, int Row1, int Col2, int Row2, int Index, int Sheet);
        /// <summary>
        /// Here the outputs come first as ref ints and the chart's Index and Sheet last, the
        /// reverse of SetChartDataArea, which takes the corners by value in the same leading
        /// positions. SetChartDataArea2 and GetChartDataArea2 further down add a separate area
        /// sheet.
        /// </summary>
        [DispId(0x192), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool GetChartDataArea(ref int Col1, ref int Row1, ref int Col2, ref int Row2, int Index, int Sheet);
        [DispId(0x193), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetChartCount(int Sheet);
        [DispId(0x194), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetSeriesOri(int nOri, int Index, int Sheet);
        [DispId(0x195), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetSeriesOri(int Index, int Sheet);
        [DispId(0x196), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetSeriesName([MarshalAs(UnmanagedType.BStr)] string Name, int seriesindex, int Index, int Sheet);
        /// <summary>
        /// The series name comes back through a ref BSTR in the first position, followed by the
        /// series index and the chart's Index and Sheet. The string must be assigned before the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x197)]
        public virtual extern bool GetSeriesName([MarshalAs(UnmanagedType.BStr)] ref string Name, int seriesindex, int Index, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x198)]
        public virtual extern int GetSeriesCount(int Index, int Sheet);
        [DispId(0x199), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetXLabelArea(int Col1, int Row1, int Col2, int Row2, int Index, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(410)]
        public virtual extern bool GetXLabelArea(ref int Col1, ref int Row1, ref int Col2, ref int Row2, int Index, int Sheet);
        /// <summary>
        /// The title members pass the text as a BSTR followed by the chart Index and Sheet. Their
        /// Get forms return bool and write the text through a ref string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x19b)]
        public virtual extern void SetChartTittle([MarshalAs(UnmanagedType.BStr)] string strTittle, int Index, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x19c)]
        public virtual extern bool GetChartTittle([MarshalAs(UnmanagedType.BStr)] ref string strTittle, int Index, int Sheet);
        [DispId(0x19d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetXAxisTittle([MarshalAs(UnmanagedType.BStr)] string strTittle, int Index, int Sheet);
        [DispId(0x19e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool GetXAxisTittle([MarshalAs(UnmanagedType.BStr)] ref string strTittle, int Index, int Sheet);
        [DispId(0x19f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetYAxisTittle([MarshalAs(UnmanagedType.BStr)] string strTittle, int Index, int Sheet);
        [DispId(0x1a0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool GetYAxisTittle([MarshalAs(UnmanagedType.BStr)] ref string strTittle, int Index, int Sheet);
        /// <summary>
        /// The chart Show members take a C# bool, marshaled as VARIANT_BOOL by default, while the
        /// sheet view toggles such as ShowGridLine take an int. Passing 1 where a bool is declared
        /// does not compile.
        /// </summary>
        [DispId(0x1a1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowChartTittle(bool bShow, int Index, int Sheet);
        [DispId(0x1a2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowXAxisTittle(bool bShow, int Index, int Sheet);
        [DispId(0x1a3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowYAxisTittle(bool bShow, int Index, int Sheet);
        [DispId(420), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowXAxis(bool bShow, int Index, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1a5)]
        public virtual extern void ShowYAxis(bool bShow, int Index, int Sheet);
        [DispId(0x1a6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowChartMainGrid(bool bShow, int Index, int Sheet);
        [DispId(0x1a7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowChartHypGrid(bool bShow, int Index, int Sheet);
        [DispId(0x1a8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowLegend(bool bShow, int Index, int Sheet);
        [DispId(0x1a9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowDataSign(bool bShow, int Index, int Sheet);
        /// <summary>
        /// Chart fonts are named by a BSTR plus an int size, unlike cell fonts, which use an int
        /// font index. GetChartFont returns bool and fills both through refs.
        /// </summary>
        [DispId(0x1aa), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetChartFont([MarshalAs(UnmanagedType.BStr)] string FontName, int fontsize, int Index, int Sheet);
        [DispId(0x1ab), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool GetChartFont([MarshalAs(UnmanagedType.BStr)] ref string FontName, ref int fontsize, int Index, int Sheet);
        [DispId(0x1ac), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetChartFontColor(int rgb, int Index, int Sheet);
        /// <summary>
        /// Chart colour getters return void and report only through a ref int rgb. The
        /// element-level colour members below insert an elementtype before Index and Sheet.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1ad)]
        public virtual extern void GetChartFontColor(ref int rgb, int Index, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(430)]
        public virtual extern void MoveChartOnArea(int Col1, int Row1, int Col2, int Row2, int Index, int Sheet);
        [DispId(0x1af), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void FillGridWithChart(int Index, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1b0)]
        public virtual extern void SetChartElementFont([MarshalAs(UnmanagedType.BStr)] string FontName, int fontsize, int elementtype, int Index, int Sheet);
        [DispId(0x1b1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void GetChartElementFont([MarshalAs(UnmanagedType.BStr)] ref string FontName, ref int fontsize, int elementtype, int Index, int Sheet);
        /// <summary>
        /// The four style flags are written through refs in the order Underline, Italic, Bold,
        /// Strikeout. SetChartElementFontStyle further down takes them by value in the same order,
        /// so values read here can be passed straight back.
        /// </summary>
        [DispId(0x1b2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void GetChartElementFontStyle(ref int Underline, ref int Italic, ref int Bold, ref int Strikeout, int elementtype, int Index, int Sheet);
        [DispId(0x1b3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetChartElementFontColor(int rgb, int elementtype, int Index, int Sheet);
        [DispId(0x1b4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void GetChartElementFontColor(ref int rgb, int elementtype, int Index, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1b5)]
        public virtual extern void SetChartBorderColor(int rgb, int elementtype, int Index, int Sheet);
        [DispId(0x1b6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void GetChartBorderColor(ref int rgb, int elementtype, int Index, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1b7)]
        public virtual extern void SetChartBkColor(int rgb, int elementtype, int Index, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(440)]
        public virtual extern void GetChartBkColor(ref int rgb, int elementtype, int Index, int Sheet);
        /// <summary>
        /// The bitmap export returns an int, while ExportPdfFile, ExportCSVFile and ImportCSVFile
        /// below return bool. Outcomes are therefore checked differently across the export members.
        /// </summary>
        [DispId(0x1b9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SaveChartAsBitmapFile([MarshalAs(UnmanagedType.BStr)] string FileName, int Index, int Sheet);
        [DispId(0x1ba), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetChartElementFontStyle(int Underline, int Italic, int Bold, int Strikeout, int elementtype, int Index, int Sheet);
        [DispId(0x1bb), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetTopChartIndex(int Sheet);
        [DispId(0x1bc), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintSetSheetOpt(int para);
        [DispId(0x1bd), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int PrintGetSheetOpt();
        /// <summary>
        /// A data label is addressed by point, series, chart and sheet, in that order after the
        /// label. GetDataSign returns the label through a ref BSTR in the same position.
        /// </summary>
        [DispId(0x1be), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetDataSign([MarshalAs(UnmanagedType.BStr)] string label, int pointIndex, int seriesindex, int chartIndex, int Sheet);
        [DispId(0x1bf), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void GetDataSign([MarshalAs(UnmanagedType.BStr)] ref string label, int pointIndex, int seriesindex, int chartIndex, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1c0)]
        public virtual extern bool ExportPdfFile([MarshalAs(UnmanagedType.BStr)] string FileName, int Sheet, int Start, int Count);
        [DispId(0x1c1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool ExportCSVFile([MarshalAs(UnmanagedType.BStr)] string FileName, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(450)]
        public virtual extern bool ImportCSVFile([MarshalAs(UnmanagedType.BStr)] string FileName, int Sheet);
        /// <summary>
        /// SetUseInDephi takes a bool, marshaled as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1c3)]
        public virtual extern void SetUseInDephi(bool bDephi);
        [DispId(0x1c4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool IsRowHidden(int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1c5)]
        public virtual extern bool IsColHidden(int Col, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1c6)]
        public virtual extern bool InputFormulaToBar([MarshalAs(UnmanagedType.BStr)] string strFormula);
        [DispId(0x1c7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int PrintGetPages(int Sheet);
        /// <summary>
        /// OnIdle takes no arguments and returns bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1c8)]
        public virtual extern bool OnIdle();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1c9)]
        public virtual extern int PrintGetMargin(int SideFlag);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x1ca), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetDroplistCellItemString(int Col, int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1cb)]
        public virtual extern void SetFilePassword([MarshalAs(UnmanagedType.BStr)] string strPassword);
        [DispId(460), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintSetPaperStartNo(int StartNo);
        /// <summary>
        /// Copies is a short, range -32768 to 32767. An int must be cast, and in an unchecked
        /// context (short)40000 wraps to -25536, so check the range before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1cd)]
        public virtual extern void PrintSetPrintCopies(short Copies);
        /// <summary>
        /// The print range is set as an int type plus a BSTR range. PrintGetPrintRange further down
        /// returns the range string and writes the type back through a ref int.
        /// </summary>
        [DispId(0x1ce), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int PrintSetPrintRange(int PrintType, [MarshalAs(UnmanagedType.BStr)] string PrintRange);
        [DispId(0x1cf), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintPreviewEx(int PageSetOption, int valuesheet, bool bEmbed);
        [DispId(0x1d0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void FindDialogEx(int withReplaceButton, [MarshalAs(UnmanagedType.BStr)] string strFind);
        [DispId(0x1d1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ReplaceDialog([MarshalAs(UnmanagedType.BStr)] string strFind, [MarshalAs(UnmanagedType.BStr)] string strReplace);
        /// <summary>
        /// The rectangle comes back through refs ordered left, top, right, bottom, unlike the top,
        /// left, bottom, right order of PrintSetMargin and SetBarCodeCell. The two bool flags are
        /// marshaled as VARIANT_BOOL.
        /// </summary>
        [DispId(0x1d2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void GetCellRect(int Col, int Row, ref int left, ref int top, ref int right, ref int bottom, bool bWithJoin, bool bIntersect);
        /// <summary>
        /// ClearArea places the sheet after the four range ints and ends with an int Option.
        /// PrintRangeEx below also puts the sheet last, but GetPrintRangeEx puts it first.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1d3)]
        public virtual extern void ClearArea(int startcol, int startrow, int endCol, int endRow, int Sheet, int Option);
        [DispId(0x1d4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintRangeEx(int Col1, int Row1, int Col2, int Row2, int Sheet);
        [DispId(0x1d5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void GetPrintRangeEx(int Sheet, ref int Col1, ref int Row1, ref int Col2, ref int Row2);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(470)]
        public virtual extern void PrintPageSetupEx(int Sheet, int iSelectPage);
        [DispId(0x1d7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetVarType([MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(0x1d8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCurSheetEx([MarshalAs(UnmanagedType.BStr)] string SheetName);
        [DispId(0x1d9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetSheetIndex([MarshalAs(UnmanagedType.BStr)] string SheetName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1da)]
        public virtual extern int InsertSheetFromFile([MarshalAs(UnmanagedType.BStr)] string FileName, int Start, int Count, int IntStart);
        /// <summary>
        /// IntStart is a short here but an int in InsertSheetFromFile and in InsertSheetToFileEx.
        /// An int variable must be cast for this overload only.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1db)]
        public virtual extern int InsertSheetToFile(int Start, int Count, [MarshalAs(UnmanagedType.BStr)] string FileName, short IntStart);
        [DispId(0x1dc), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int AppendSheetToFile(int Start, int Count, [MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x1dd), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool CopySheetFromFile([MarshalAs(UnmanagedType.BStr)] string FileName, int sheetFrom, int sheetTo);
        /// <summary>
        /// The cursor is set per Section with an int TypeCursor.
        /// </summary>
        [DispId(0x1de), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetGridCursor(int Section, int TypeCursor);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1df)]
        public virtual extern string GetCellTip(int Col, int Row, int Sheet);
        [DispId(480), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellTip(int Col, int Row, int Sheet, [MarshalAs(UnmanagedType.BStr)] string strTip);
        [DispId(0x1e1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void StartEdit(int Col, int Row);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1e2)]
        public virtual extern bool CopySheetToFile([MarshalAs(UnmanagedType.BStr)] string FileName, int sheetFrom, int sheetTo);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1e3)]
        public virtual extern bool SaveImageFile(int imageindex, [MarshalAs(UnmanagedType.BStr)] string ImageFile);
        [DispId(0x1e4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowFixedLines(int show, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1e5)]
        public virtual extern int GetFixedLinesState(int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1e6)]
        public virtual extern bool PrintSetDefaultPrinter();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1e7)]
        public virtual extern string GetDefaultFontName();
        [DispId(0x1e8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetDefaultFontSize();
        [DispId(0x1e9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellImageIndex(int Col, int Row, int Sheet);
        /// <summary>
        /// The Excel XML round trip passes the whole workbook as one string: SaveToExcelXML returns
        /// a BSTR and ReadFromExcelXML takes one and returns bool. The full document is held in
        /// managed memory as a single string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(490), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string SaveToExcelXML();
        [DispId(0x1eb), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int PrintGetHAlign(int Sheet);
        [DispId(0x1ec), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int PrintGetVAlign(int Sheet);
        [DispId(0x1ed), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int PrintGetPaperStartNo(int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1ee)]
        public virtual extern int PrintGetPageBreak(int Sheet);
        [DispId(0x1ef), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int PrintGetPrintArea(int tagSide, int Sheet);
        [DispId(0x1f0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int PrintGetAdjustPageLen(int Sheet);
        /// <summary>
        /// ReadDBFFile takes a file name and returns bool.
        /// </summary>
        [DispId(0x1f1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool ReadDBFFile([MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1f2)]
        public virtual extern int PrintGetPaperWidth(int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1f3)]
        public virtual extern int PrintGetPaperHeight(int Sheet);
        /// <summary>
        /// The custom paper size is (Width, Height, Sheet). PrintGetPaperWidth and
        /// PrintGetPaperHeight read the two dimensions back one at a time by sheet.
        /// </summary>
        [DispId(500), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintSetCustomPaper(int Width, int Height, int Sheet);
        /// <summary>
        /// The Ex sheet-transfer members add a password BSTR. For the From direction it follows the
        /// file name, (FileName, Password, Start, Count). For the To direction it follows the file
        /// name at the end, (Start, Count, FileName, Password).
        /// </summary>
        [DispId(0x1f5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int AppendSheetFromFileEx([MarshalAs(UnmanagedType.BStr)] string FileName, [MarshalAs(UnmanagedType.BStr)] string Password, int Start, int Count);
        [DispId(0x1f6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int AppendSheetToFileEx(int Start, int Count, [MarshalAs(UnmanagedType.BStr)] string FileName, [MarshalAs(UnmanagedType.BStr)] string Password);
        [DispId(0x1f7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int InsertSheetFromFileEx([MarshalAs(UnmanagedType.BStr)] string FileName, [MarshalAs(UnmanagedType.BStr)] string Password, int Start, int Count, int IntStart);
        [DispId(0x1f8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int InsertSheetToFileEx(int Start, int Count, [MarshalAs(UnmanagedType.BStr)] string FileName, [MarshalAs(UnmanagedType.BStr)] string Password, int IntStart);
        [DispId(0x1f9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool CopySheetFromFileEx([MarshalAs(UnmanagedType.BStr)] string FileName, [MarshalAs(UnmanagedType.BStr)] string Password, int sheetFrom, int sheetTo);
        [DispId(0x1fa), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool CopySheetToFileEx([MarshalAs(UnmanagedType.BStr)] string FileName, [MarshalAs(UnmanagedType.BStr)] string Password, int sheetFrom, int sheetTo);
        [DispId(0x1fb), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetSpinCellEx(int Col, int Row, int Sheet, double Min, double Max, double step, int Option);
        /// <summary>
        /// The readers numbered 2 keep the same triple and return types as GetCellString and
        /// GetCellDouble.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1fc)]
        public virtual extern string GetCellString2(int Col, int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1fd)]
        public virtual extern double GetCellDouble2(int Col, int Row, int Sheet);
        [DispId(0x1fe), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool UpdateImage(int imageindex, [MarshalAs(UnmanagedType.BStr)] string ImageFile);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x1ff), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetBtnCellString(int Col, int Row, int Sheet);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x200), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetCheckCellString(int Col, int Row, int Sheet);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x201)]
        public virtual extern string GetRadioCellString(int Col, int Row, int Sheet);
        /// <summary>
        /// The date-time value is passed as a BSTR named DateTime and the result is a bool. The
        /// parameter name shadows nothing here because the method has no managed body.
        /// </summary>
        [DispId(0x202), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetCellDateTime(int Col, int Row, int Sheet, [MarshalAs(UnmanagedType.BStr)] string DateTime);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x203)]
        public virtual extern void SetSheetHideZero(int para, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x204)]
        public virtual extern int GetSheetHideZero(int Sheet);
        [DispId(0x205), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool ReadFromExcelXML([MarshalAs(UnmanagedType.BStr)] string ExcelXML);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x206)]
        public virtual extern void SetSheetGridLineColor(int Sheet, int rgb);
        [DispId(0x207), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetSheetGridLineColor(int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(520)]
        public virtual extern void PrintPara1(int para, int Sheet);
        [DispId(0x209), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void LocalizeControl(int LangID);
        /// <summary>
        /// The tree contents go in as an xml BSTR along with two image indexes for leaf and branch
        /// nodes and an Option.
        /// </summary>
        [DispId(0x20a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetDroptreeCell(int Col, int Row, int Sheet, [MarshalAs(UnmanagedType.BStr)] string xml, int nLeafIamgeIndex, int nBranchImageIndex, int Option);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x20b)]
        public virtual extern int ExportExcelFileEx([MarshalAs(UnmanagedType.BStr)] string FileName, int Sheet);
        [DispId(0x20c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool GetXLineDisabled(int Col, int Row, int Sheet);
        [DispId(0x20d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetXLineDisabled(int Col, int Row, int Sheet, bool bDisable);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x20e)]
        public virtual extern bool IsFileProtected([MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x20f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool GetCellShowHide(int Col, int Row, int Sheet);
        [DispId(0x210), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellShowHide(int Col, int Row, int Sheet, bool bHide);
        [DispId(0x211), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void StartFormulaEdit(int Col, int Row);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(530)]
        public virtual extern void EndFormulaEdit(int Col, int Row, bool accept);
        /// <summary>
        /// OLE items are created at an X, Y position on a sheet, from a clsid string and a file
        /// path, under a Descriptor string. DeleteOleItem, ActivateOleItem, GetOleItemState,
        /// MoveOleItem, DeactivateOleItem and SetOleItemStyle all identify the item by that same
        /// Descriptor text.
        /// </summary>
        [DispId(0x213), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int CreateOleItem(int X, int Y, int Sheet, [MarshalAs(UnmanagedType.BStr)] string clsid, [MarshalAs(UnmanagedType.BStr)] string filepath, [MarshalAs(UnmanagedType.BStr)] string Descriptor);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x214)]
        public virtual extern void DeleteOleItem([MarshalAs(UnmanagedType.BStr)] string Descriptor);
        /// <summary>
        /// An IDispatch return arrives as a plain object holding a runtime callable wrapper. Its
        /// members can be reached only late bound, through dynamic or reflection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x215), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern object ActivateOleItem([MarshalAs(UnmanagedType.BStr)] string Descriptor, int flag);
        /// <summary>
        /// GetFirstOleItem and GetNextOleItem take no arguments and return a descriptor BSTR.
        /// Nothing passes between the two calls, so any enumeration position is held inside the
        /// control.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x216), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetFirstOleItem();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x217), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetNextOleItem();
        [DispId(0x218), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetOleItemState([MarshalAs(UnmanagedType.BStr)] string Descriptor, int flag);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x219)]
        public virtual extern bool MoveOleItem([MarshalAs(UnmanagedType.BStr)] string Descriptor, int X, int Y, int cx, int cy, int flag);
        [DispId(0x21a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void DeactivateOleItem([MarshalAs(UnmanagedType.BStr)] string Descriptor);
        [DispId(0x21b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetOleItemStyle([MarshalAs(UnmanagedType.BStr)] string Descriptor, int lAdd, int lRemove);
        /// <summary>
        /// These two strings use LPWStr, a pointer to a null-terminated UTF-16 buffer, rather than
        /// the BStr used elsewhere in the class. A BSTR also carries a length prefix, while LPWStr
        /// does not.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(540)]
        public virtual extern bool ChangeOleItemDescriptor([MarshalAs(UnmanagedType.LPWStr)] string Descriptor, [MarshalAs(UnmanagedType.LPWStr)] string NewDescriptor);
        /// <summary>
        /// RSDefXmlSet defines a set from an XML source string with an int flag and returns an int.
        /// </summary>
        [DispId(0x21d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int RSDefXmlSet([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string xmlsrc, int flag);
        [DispId(0x21e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetWorkbookXLineEnable(bool bEnable);
        [DispId(0x21f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool IsWorkbookXLineEnable();
        /// <summary>
        /// InsertCleanRow has the same parameter list as InsertRow.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x220)]
        public virtual extern void InsertCleanRow(int startrow, int Count, int SheetIndex);
        [DispId(0x221), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellShowExpr(int Col, int Row, int Sheet, int showexprindex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x222)]
        public virtual extern void SetShowExpr(int Index, [MarshalAs(UnmanagedType.BStr)] string exprstr);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x223)]
        public virtual extern string GetShowExpr(int Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x224)]
        public virtual extern int GetCellShowExpr(int Col, int Row, int Sheet);
        /// <summary>
        /// SetShowExprEnabled puts the sheet first with a bool, and IsShowExprEnabled reads it
        /// back.
        /// </summary>
        [DispId(0x225), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetShowExprEnabled(int Sheet, bool bEnable);
        [DispId(550), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool IsShowExprEnabled(int Sheet);
        [DispId(0x227), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetCellTextLineSpace(int Col, int Row, int Sheet, double linespace);
        [DispId(0x228), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellTextLineSpace(int Col, int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x229)]
        public virtual extern int SetCellFontAutoZoom(int Col, int Row, int Sheet, int autozoom);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x22a)]
        public virtual extern bool IsCellFontAutoZoom(int Col, int Row, int Sheet);
        /// <summary>
        /// Floating images are named per sheet. SetCellFloatImage places one at a cell under a Name
        /// using an image index, and the following members find it again by (Sheet, Name) with the
        /// sheet first. GetFloatImagePos writes position and size through refs in the order
        /// MoveFloatImage takes them.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x22b)]
        public virtual extern int SetCellFloatImage(int Col, int Row, int Sheet, [MarshalAs(UnmanagedType.BStr)] string Name, int imageindex);
        [DispId(0x22c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int MoveFloatImage(int Sheet, [MarshalAs(UnmanagedType.BStr)] string Name, int XPos, int YPos, int Width, int Height);
        [DispId(0x22d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetFloatImagePos(int Sheet, [MarshalAs(UnmanagedType.BStr)] string Name, ref int XPos, ref int YPos, ref int Width, ref int Height);
        [DispId(0x22e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void DeleteFloatImage(int Sheet, [MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// GetFirstFloatImage and GetNextFloatImage take only the sheet and return a name. Nothing
        /// else passes between the calls, so any position in the walk is held by the control.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x22f)]
        public virtual extern string GetFirstFloatImage(int Sheet);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x230)]
        public virtual extern string GetNextFloatImage(int Sheet);
        /// <summary>
        /// From here the DispIds run 0x231, 0x234, 0x235, 0x232, 0x233, so the file order is not
        /// the numeric order. Reordering these declarations is harmless, but changing a number
        /// redirects late-bound calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x231)]
        public virtual extern int SetFloatImageOrder(int Sheet, [MarshalAs(UnmanagedType.BStr)] string srcname, [MarshalAs(UnmanagedType.BStr)] string dstname, int flag);
        [DispId(0x234), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int ChangeFloatImageName(int Sheet, [MarshalAs(UnmanagedType.BStr)] string srcname, [MarshalAs(UnmanagedType.BStr)] string dstname);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x235)]
        public virtual extern int MoveFloatImageToCell(int Sheet, [MarshalAs(UnmanagedType.BStr)] string Name, int Col, int Row, int Width, int Height);
        [DispId(0x232), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetFloatImageAttribute(int Sheet, [MarshalAs(UnmanagedType.BStr)] string Name, int attribute, bool bSet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x233)]
        public virtual extern int GetFloatImageAttribute(int Sheet, [MarshalAs(UnmanagedType.BStr)] string Name, int attribute);
        /// <summary>
        /// AutoFill takes a corner range and an int type and returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x236)]
        public virtual extern int AutoFill(int Col1, int Row1, int Col2, int Row2, int type);
        [DispId(0x237), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetWorkbookCalcAsDisplayed(bool bSet);
        [DispId(0x238), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool IsWorkbookCalcAsDisplayed();
        [DispId(0x239), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetNoteExtended(bool bExtended);
        /// <summary>
        /// SelectRange2 uses DispId 0x23b, one past SetNoteExtended at 0x239. No member in this
        /// class uses 0x23a.
        /// </summary>
        [DispId(0x23b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SelectRange2(int Col1, int Row1, int Col2, int Row2);
        /// <summary>
        /// The data VARIANT is passed by reference in both directions, so the caller supplies an
        /// object variable and reads the control's result from it afterwards. SetRangeData just
        /// below takes the VARIANT by value with a start cell rather than a full range.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x23c)]
        public virtual extern bool GetRangeData(int Sheet, int Col1, int Row1, int Col2, int Row2, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object data, int flag);
        [DispId(0x23d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void EnableFormulaNearRangeAjust(bool bEnable);
        /// <summary>
        /// 574 equals 0x23e and follows 0x23d. The flag parameter of GetRangeData and SetRangeData
        /// is an int in both.
        /// </summary>
        [DispId(574), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetRangeData(int Sheet, int startcol, int startrow, [MarshalAs(UnmanagedType.Struct)] object data, int flag);
        [DispId(0x23f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PrintSetPageMode(int Mode);
        /// <summary>
        /// ExportUcBmpFile takes an int dpi and an int bSingle, despite its b prefix, and returns
        /// bool.
        /// </summary>
        [DispId(0x240), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool ExportUcBmpFile([MarshalAs(UnmanagedType.BStr)] string FileName, int dpi, int bSingle);
        [DispId(577), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowCurPageInFormulaBar(bool bShow);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x242), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetSelectedFloatImage(int Sheet);
        [DispId(0x243), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellEnableEdit(int Col, int Row, int Sheet, int lEdit);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(580)]
        public virtual extern string GetVersionStr();
        [DispId(0x245), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetSheetVisible(int Sheet, bool bVisible);
        [DispId(0x246), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool IsSheetVisible(int Sheet);
        [DispId(0x247), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetSheetLabelAlias(int Sheet, [MarshalAs(UnmanagedType.BStr)] string @alias);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x248)]
        public virtual extern bool ShowSheetLabelAlias(bool bShow);
        /// <summary>
        /// ChangeSheetLabelAlias and DeleteSheetLabelAlias are FHidden, so type-library browsers
        /// omit them, but they remain callable through this class.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x249), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool ChangeSheetLabelAlias(int Sheet, [MarshalAs(UnmanagedType.BStr)] string @alias);
        [DispId(0x24a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void DeleteSheetLabelAlias(int Sheet);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x24b)]
        public virtual extern string GetSheetLabelAlias(int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x24c)]
        public virtual extern void PrintSetMergedCellMode(int lmode);
        [DispId(0x24d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool IsShowSheetLabelAlias();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(590), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string PrintGetPaperSource();
        [DispId(0x24f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool PrintSetPaperSource([MarshalAs(UnmanagedType.BStr)] string source);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x250)]
        public virtual extern string PrintGetAllPaperSource();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x251), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetAllFormulas();
        /// <summary>
        /// SetAllFormulas returns a BSTR and takes a bool bfile alongside the source string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x252), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string SetAllFormulas([MarshalAs(UnmanagedType.BStr)] string source, bool bfile);
        /// <summary>
        /// The 2 forms split the sheet holding the data area, areasheet, from the sheet holding the
        /// chart, chartsheet. GetChartDataArea2 writes areasheet back through a ref alongside the
        /// corners.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x253)]
        public virtual extern bool SetChartDataArea2(int Col1, int Row1, int Col2, int Row2, int areasheet, int chartIndex, int chartsheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x254)]
        public virtual extern bool GetChartDataArea2(ref int Col1, ref int Row1, ref int Col2, ref int Row2, ref int areasheet, int chartIndex, int chartsheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x255)]
        public virtual extern void InsertCleanCol(int startcol, int Count, int SheetIndex);
        [DispId(0x256), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetInitPreviewScale(short Scale);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x257)]
        public virtual extern void AutoLenUseMergedCells(bool bUse);
        [DispId(600), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetOnlyDateType(bool bOnlyDate);
        /// <summary>
        /// The password character is passed as a BSTR, not a C# char, so pass a one-character
        /// string such as "*".
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x259)]
        public virtual extern void SetCellPasswordChar(int Col, int Row, int Sheet, [MarshalAs(UnmanagedType.BStr)] string ch);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x25a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetCellPasswordChar(int Col, int Row, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x25b)]
        public virtual extern void SetChartPrint(int print, int chartIndex, int Sheet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x25c)]
        public virtual extern void SetCellEnableSubSup(int Col, int Row, int Sheet, bool bSet);
        /// <summary>
        /// lmax is a short, so values above 32767 need a cast and wrap, while GetCellLimitText
        /// returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x25d)]
        public virtual extern void SetCellLimitText(int Col, int Row, int Sheet, short lmax);
        [DispId(0x25e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellLimitText(int Col, int Row, int Sheet);
        [DispId(0x25f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void IgnoreImgDimension(int ignore);
        [DispId(0x260), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool PrintGetHeaderFont(ref int Font, ref int Size, ref int style, ref int color);
        /// <summary>
        /// SetDroplistCellKey returns a BSTR, unlike most setters in this class.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x261)]
        public virtual extern string SetDroplistCellKey(int Col, int Row, int Sheet, [MarshalAs(UnmanagedType.BStr)] string key);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(610), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetDroplistCellKey(int Col, int Row, int Sheet);
        [DispId(0x263), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool IsCellEditing(int Col, int Row);
        [DispId(0x264), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ClearTrashData();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x265)]
        public virtual extern int PrintSetBlank(int lheiht);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x266)]
        public virtual extern string SetHelpFunsPos([MarshalAs(UnmanagedType.BStr)] string PosName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x267)]
        public virtual extern int SetCellControl(int lControl);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x268), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string PrintGetPrintRange(ref int PrintType);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x269)]
        public virtual extern void SetEventProcessed(bool bProcessed);
        [DispId(0x26a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetCellStyle(int lStyle, bool bSet);
        [DispId(0x26b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SetSingleCellStyle(int Col, int Row, int Sheet, int lStyle, bool bSet);
        /// <summary>
        /// The image fields come back through refs in the order imageindex, style, halign, valign,
        /// the same order SetCellImage takes them.
        /// </summary>
        [DispId(620), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellImage(int Col, int Row, int Sheet, ref int imageindex, ref int style, ref int halign, ref int valign);
        [DispId(0x26d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int ExportSheetToImage(int Sheet, [MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(0x26e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetBackImage(int Sheet, ref int imageindex, ref int Option);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x26f)]
        public virtual extern bool SetChartYMinMax(int type, double Min, double Max, int Index, int Sheet);
        [DispId(0x270), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool PrintSetPrintCollate(bool bCollate);
        [DispId(0x271), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetRadioCell2(int Col, int Row, int Sheet, [MarshalAs(UnmanagedType.BStr)] string list, int lStyle);
        /// <summary>
        /// isExpand is a short, so pass (short)1 or (short)0.
        /// </summary>
        [DispId(0x272), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ExpandColCompages(int Sheet, int CompagesRowIndex, int CompagesColIndex, short isExpand);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x273)]
        public virtual extern void ExpandRowCompages(int Sheet, int CompagesRowIndex, int CompagesColIndex, short isExpand);
        [DispId(0x274), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void InsertRow2(int startrow, int Count, int SheetIndex, int type);
        [DispId(0x275), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void InsertCol2(int startcol, int Count, int SheetIndex, int type);
        /// <summary>
        /// Sheet is a short here while chartIndex is an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(630)]
        public virtual extern void SetDisplayDataSign(int style, int chartIndex, short Sheet);
        [DispId(0x277), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetFixedRangeStyle(int lStyle);
        /// <summary>
        /// The Base64 pair moves the workbook as a single string. SaveToBase64Str returns it and
        /// ReadFromBase64Str takes it back, returning nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x278), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string SaveToBase64Str();
        [DispId(0x279), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ReadFromBase64Str([MarshalAs(UnmanagedType.BStr)] string strBase64);
        [DispId(0x27a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void GetCellNextPos(int Col, int Row, int Sheet, ref int nextcol, ref int nextrow);
        [DispId(0x27b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellBankRoundType(int Col, int Row, int Sheet, int RoundType);
        [DispId(0x27c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellBankRoundType(int Col, int Row, int Sheet);
        [DispId(0x27d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellSignDigital(int Col, int Row, int Sheet, int SignDigital);
        [DispId(0x27e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellSignDigital(int Col, int Row, int Sheet);
        [DispId(0x27f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellFigureCorrection(int Col, int Row, int Sheet, int type);
        [DispId(640), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellFigureCorrection(int Col, int Row, int Sheet);
        /// <summary>
        /// Notes addressed by key and style sit on the cell triple. SetCellNoteN returns an int and
        /// GetCellNoteN reads a note back by the same key and style.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x281)]
        public virtual extern int SetCellNoteN(int Col, int Row, int Sheet, [MarshalAs(UnmanagedType.BStr)] string key, int style, [MarshalAs(UnmanagedType.BStr)] string NoteValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x282), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetCellNoteN(int Col, int Row, int Sheet, [MarshalAs(UnmanagedType.BStr)] string key, int style);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x283)]
        public virtual extern bool SetCellBkColorTranspar(int Col, int Row, int Sheet, bool IsTranspar);
        [DispId(0x284), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool GetCellBkColorTranspar(int Col, int Row, int Sheet);
        [DispId(0x285), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetBarCodeCellHideText(int Col, int Row, int Sheet, bool bHide);
        /// <summary>
        /// The getter takes Sheet as a short while SetBarCodeCellHideText takes an int, so an int
        /// sheet variable needs a (short) cast here.
        /// </summary>
        [DispId(0x286), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool GetBarCodeCellHideText(int Col, int Row, short Sheet);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x287), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string GetCellCustomValidChars(int Col, int Row, int Sheet);
        [DispId(0x288), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetCellCustomValidChars(int Col, int Row, int Sheet, [MarshalAs(UnmanagedType.BStr)] string strValidChars);
        /// <summary>
        /// mfCopyRange and mfPaste have the same parameter lists as CopyRange and Paste.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x289)]
        public virtual extern void mfCopyRange(int Col1, int Row1, int Col2, int Row2);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x28a)]
        public virtual extern void mfPaste(int Col, int Row, int type, int samesize, int skipblank);
        /// <summary>
        /// The device context arrives as a 32-bit int, so an IntPtr handle must be converted, for
        /// example with hdc.ToInt32().
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x28b)]
        public virtual extern int PrintToDC(int lDc, int Sheet);
        /// <summary>
        /// -552 is the standard OLE DISPID_ABOUTBOX that containers use to show a control's about
        /// box.
        /// </summary>
        [DispId(-552), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
        /// <summary>
        /// GetLastError is a member of the COM object and is separate from
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DispId(0x28c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetLastError();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x28d)]
        public virtual extern bool HasPicture(int lIndex);
        [DispId(0x28e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetPictureCount();
        [DispId(0x28f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int PrintGetDuplex();
        /// <summary>
        /// SaveToXml takes a BSTR strCommonXML and returns a BSTR, and ReadFromXml takes a string
        /// and returns bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x290), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern string SaveToXml([MarshalAs(UnmanagedType.BStr)] string strCommonXML);
        [DispId(0x291), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool ReadFromXml([MarshalAs(UnmanagedType.BStr)] string strXml);
        /// <summary>
        /// SetCellProperty takes a CellProperty code and an int Set flag and returns an int, and
        /// GetCellProperty reads by code.
        /// </summary>
        [DispId(0x292), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetCellProperty(int Col, int Row, int Sheet, int CellProperty, int Set);
        [DispId(0x293), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetCellProperty(int Col, int Row, int Sheet, int CellProperty);
        [DispId(0x294), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int PrintSetDuplex(int nOri);
        [DispId(0x295), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetMergeRange2(int Col, int Row, ref int startcol, ref int startrow, ref int endCol, ref int endRow, int page);
        /// <summary>
        /// The range objects come back as IDispatch, wrapped as object and usable only late bound.
        /// GetRange takes corners plus a page, GetRange2 takes a range string, and
        /// GetSelectRangeObj takes nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x296)]
        public virtual extern object GetRange(int c1, int r1, int c2, int r2, int page);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x297), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern object GetRange2([MarshalAs(UnmanagedType.BStr)] string RgStr);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x298), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern object GetSelectRangeObj();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x299)]
        public virtual extern void SetCellCtrlProp(int lStyle, bool bSet);
        [DispId(0x29a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool GetCellCtrlProp(int lStyle);
        /// <summary>
        /// DoWork passes three BSTRs in the order WorkID, WorkName, Extra and returns a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x29b)]
        public virtual extern string DoWork([MarshalAs(UnmanagedType.BStr)] string WorkID, [MarshalAs(UnmanagedType.BStr)] string WorkName, [MarshalAs(UnmanagedType.BStr)] string Extra);
        /// <summary>
        /// AddChart takes Row before Col, the reverse of the cell members, then Width, Height and
        /// ChartType. Its three areas are BSTR labels rather than corner ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x29c)]
        public virtual extern int AddChart([MarshalAs(UnmanagedType.BStr)] string ChartName, int SheetIndex, int Row, int Col, int Width, int Height, int ChartType, [MarshalAs(UnmanagedType.BStr)] string DataArea, [MarshalAs(UnmanagedType.BStr)] string XArea, [MarshalAs(UnmanagedType.BStr)] string YArea);
        /// <summary>
        /// UnmanagedType.Interface returns a typed interface pointer wrapped for the MgFloat type.
        /// DeleteSheetChart below removes a chart by name, while DeleteChart above removes one by
        /// index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x29d)]
        public virtual extern MgFloat GetChart(int SheetIndex, [MarshalAs(UnmanagedType.BStr)] string ChartName, int FloatType);
        [DispId(0x29e), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int DeleteSheetChart(int SheetIndex, [MarshalAs(UnmanagedType.BStr)] string ChartName);
        /// <summary>
        /// The result is marshaled as a CellPlus interface pointer wrapped by the runtime.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x29f)]
        public virtual extern CellPlus GetCellPlus2();
    }
}
