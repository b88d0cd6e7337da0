// Stand-in for the Cell ActiveX spreadsheet control (a Windows-only component), written for this program.
// The event delegates and argument classes the program's handlers use, named as on the control's wrapper.
namespace AxCELL50LibU
{
    public delegate void _DCell2000Events_AllowMoveEventHandler(object sender, _DCell2000Events_AllowMoveEvent e);

    public class _DCell2000Events_AllowMoveEvent
    {
        public int newcol;
        public int newrow;

        public _DCell2000Events_AllowMoveEvent(int newcol, int newrow)
        {
            this.newcol = newcol;
            this.newrow = newrow;
        }
    }

    public delegate void _DCell2000Events_SelChangedEventHandler(object sender, _DCell2000Events_SelChangedEvent e);

    public class _DCell2000Events_SelChangedEvent
    {
        public _DCell2000Events_SelChangedEvent()
        {
        }
    }

    public delegate void _DCell2000Events_SheetChangedEventHandler(object sender, _DCell2000Events_SheetChangedEvent e);

    public class _DCell2000Events_SheetChangedEvent
    {
        public int oldsheet;
        public int newsheet;

        public _DCell2000Events_SheetChangedEvent(int oldsheet, int newsheet)
        {
            this.oldsheet = oldsheet;
            this.newsheet = newsheet;
        }
    }

    public delegate void _DCell2000Events_ChangeCellEventHandler(object sender, _DCell2000Events_ChangeCellEvent e);

    public class _DCell2000Events_ChangeCellEvent
    {
        public _DCell2000Events_ChangeCellEvent()
        {
        }
    }

    public delegate void _DCell2000Events_MenuStartEventHandler(object sender, _DCell2000Events_MenuStartEvent e);

    public class _DCell2000Events_MenuStartEvent
    {
        public int section;

        public _DCell2000Events_MenuStartEvent(int section)
        {
            this.section = section;
        }
    }

    public delegate void _DCell2000Events_MenuCommandEventHandler(object sender, _DCell2000Events_MenuCommandEvent e);

    public class _DCell2000Events_MenuCommandEvent
    {
        public int itemid;

        public _DCell2000Events_MenuCommandEvent(int itemid)
        {
            this.itemid = itemid;
        }
    }

    public delegate void _DCell2000Events_CheckCellChangedEventHandler(object sender, _DCell2000Events_CheckCellChangedEvent e);

    public class _DCell2000Events_CheckCellChangedEvent
    {
        public int col;
        public int row;

        public _DCell2000Events_CheckCellChangedEvent(int col, int row)
        {
            this.col = col;
            this.row = row;
        }
    }

    public delegate void _DCell2000Events_EditFinishEventHandler(object sender, _DCell2000Events_EditFinishEvent e);

    public class _DCell2000Events_EditFinishEvent
    {
        public _DCell2000Events_EditFinishEvent()
        {
        }
    }

    public delegate void _DCell2000Events_MouseLClickEventHandler(object sender, _DCell2000Events_MouseLClickEvent e);

    public class _DCell2000Events_MouseLClickEvent
    {
        public _DCell2000Events_MouseLClickEvent()
        {
        }
    }

    public delegate void _DCell2000Events_MouseDClickEventHandler(object sender, _DCell2000Events_MouseDClickEvent e);

    public class _DCell2000Events_MouseDClickEvent
    {
        public int col;
        public int row;

        public _DCell2000Events_MouseDClickEvent(int col, int row)
        {
            this.col = col;
            this.row = row;
        }
    }

    public delegate void _DCell2000Events_KeyDownEventHandler(object sender, _DCell2000Events_KeyDownEvent e);

    public class _DCell2000Events_KeyDownEvent
    {
        public int keyCode;
        public int shift;

        public _DCell2000Events_KeyDownEvent(int keyCode, int shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    public delegate void _DCell2000Events_AllowDelCellEventHandler(object sender, _DCell2000Events_AllowDelCellEvent e);

    public class _DCell2000Events_AllowDelCellEvent
    {
        public int col;
        public int row;
        public int approve;

        public _DCell2000Events_AllowDelCellEvent(int col, int row, int approve)
        {
            this.col = col;
            this.row = row;
            this.approve = approve;
        }
    }

    public delegate void _DCell2000Events_AllowEditCellEventHandler(object sender, _DCell2000Events_AllowEditCellEvent e);

    public class _DCell2000Events_AllowEditCellEvent
    {
        public int col;
        public int row;
        public int approve;

        public _DCell2000Events_AllowEditCellEvent(int col, int row, int approve)
        {
            this.col = col;
            this.row = row;
            this.approve = approve;
        }
    }

    public delegate void _DCell2000Events_OnCutEventHandler(object sender, _DCell2000Events_OnCutEvent e);

    public class _DCell2000Events_OnCutEvent
    {
        public _DCell2000Events_OnCutEvent()
        {
        }
    }

    public delegate void _DCell2000Events_OnCopyEventHandler(object sender, _DCell2000Events_OnCopyEvent e);

    public class _DCell2000Events_OnCopyEvent
    {
        public _DCell2000Events_OnCopyEvent()
        {
        }
    }

    public delegate void _DCell2000Events_OnPasteEventHandler(object sender, _DCell2000Events_OnPasteEvent e);

    public class _DCell2000Events_OnPasteEvent
    {
        public _DCell2000Events_OnPasteEvent()
        {
        }
    }

    public delegate void _DCell2000Events_OnDelFloatImageEventHandler(object sender, _DCell2000Events_OnDelFloatImageEvent e);

    public class _DCell2000Events_OnDelFloatImageEvent
    {
        public int imgIndex;
        public string name;
        public int sheet;

        public _DCell2000Events_OnDelFloatImageEvent(int imgIndex, string name, int sheet)
        {
            this.imgIndex = imgIndex;
            this.name = name;
            this.sheet = sheet;
        }
    }
}
