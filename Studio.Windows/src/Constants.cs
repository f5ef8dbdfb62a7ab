/*
 * Win32 numeric values gathered in one class, for passing to native calls and for testing values
 * that come back from them. Most groups are flag bits that callers OR together, and the window
 * style bits are what GWL_STYLE and GWL_EXSTYLE read and write. Several names share a value, and a
 * few mask constants pull one field out of a combined word. Some constants are zero, so they mark
 * a default rather than a bit. Members use int, uint or long to match the native parameter each
 * goes with.
 */
namespace Studio.Windows
{
    /// <summary>
    /// Mixes const members, fixed at compile time and copied into callers, with public static int
    /// fields, which are read at run time and so can't be used as case labels or attribute
    /// arguments.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Ternary raster operation codes passed as the dwRop argument of BitBlt-style calls.
        /// BLACKNESS and WHITENESS fill the destination without reading any source.
        /// </summary>
        public const uint BLACKNESS = 0x42;
        /// <summary>
        /// A flag OR'd onto a raster op rather than used alone: SRCCOPY | CAPTUREBLT is 0x00cc0020
        /// | 0x40000000 = 0x40cc0020, which also copies layered windows lying over the source area.
        /// </summary>
        public const uint CAPTUREBLT = 0x40000000;
        /// <summary>
        /// Flags for ChangeDisplaySettings. They combine, so CDS_UPDATEREGISTRY | CDS_GLOBAL = 1 |
        /// 8 = 9 applies a mode, saves it and stores it for all users.
        /// </summary>
        public const int CDS_FULLSCREEN = 4;
        public const int CDS_GLOBAL = 8;
        /// <summary>
        /// Stores the new settings without applying them, so a later call is needed to make the
        /// change take effect.
        /// </summary>
        public const int CDS_NORESET = 0x10000000;
        public const int CDS_RESET = 0x40000000;
        public const int CDS_SET_PRIMARY = 0x10;
        public const int CDS_SETRECT = 0x20000000;
        /// <summary>
        /// Asks only whether the mode could be set, without changing the display.
        /// </summary>
        public const int CDS_TEST = 2;
        public const int CDS_UPDATEREGISTRY = 1;
        /// <summary>
        /// ChangeDisplaySettings results: zero is success, 1 means a restart is needed, and
        /// negative values are failures.
        /// </summary>
        public const int DISP_CHANGE_FAILED = -1;
        public const int DISP_CHANGE_RESTART = 1;
        public const int DISP_CHANGE_SUCCESSFUL = 0;
        /// <summary>
        /// Bits for DEVMODE.dmFields naming which members carry values. Changing resolution and
        /// colour depth together sets DM_PELSWIDTH | DM_PELSHEIGHT | DM_BITSPERPEL = 0x80000 |
        /// 0x100000 | 0x40000 = 0x1c0000.
        /// </summary>
        public const int DM_BITSPERPEL = 0x40000;
        public const int DM_PELSHEIGHT = 0x100000;
        public const int DM_PELSWIDTH = 0x80000;
        public const uint DSTINVERT = 0x550009;
        /// <summary>
        /// Passed as the mode number to EnumDisplaySettings to read the mode now in use instead of
        /// one from the list.
        /// </summary>
        public const int ENUM_CURRENT_SETTINGS = -1;
        /// <summary>
        /// Negative indexes for GetWindowLong and SetWindowLong. GWL_STYLE holds the WS_ bits and
        /// GWL_EXSTYLE the WS_EX_ bits below.
        /// </summary>
        public static int GWL_EXSTYLE = -20;
        /// <summary>
        /// Here and for GWL_WNDPROC, GWL_HWNDPARENT and GWL_USERDATA the stored value is
        /// pointer-sized, so in a 64-bit process it needs the Ptr forms of these calls.
        /// </summary>
        public static int GWL_HINSTANCE = -6;
        public static int GWL_HWNDPARENT = -8;
        public static int GWL_ID = -12;
        public static int GWL_STYLE = -16;
        public static int GWL_USERDATA = -21;
        public static int GWL_WNDPROC = -4;
        /// <summary>
        /// Values for the hWndInsertAfter argument of SetWindowPos, passed as handles: new
        /// IntPtr(HWND_TOPMOST) is -1.
        /// </summary>
        public const int HWND_BOTTOM = 1;
        public const int HWND_NOTOPMOST = -2;
        public const int HWND_TOP = 0;
        public const int HWND_TOPMOST = -1;
        /// <summary>
        /// Values MessageBox returns, naming the button that closed the box; zero is not among
        /// them.
        /// </summary>
        public static int IDABORT = 3;
        public static int IDCANCEL = 2;
        public static int IDCLOSE = 8;
        public static int IDCONTINUE = 11;
        public static int IDHELP = 9;
        public static int IDIGNORE = 5;
        public static int IDNO = 7;
        public static int IDOK = 1;
        public static int IDRETRY = 4;
        public static int IDTIMEOUT = 0x7d00;
        public static int IDTRYAGAIN = 10;
        public static int IDYES = 6;
        /// <summary>
        /// Logon type and provider arguments for LogonUser.
        /// </summary>
        public const int LOGON32_LOGON_INTERACTIVE = 2;
        public const int LOGON32_PROVIDER_DEFAULT = 0;
        /// <summary>
        /// Access mask bit that requests whatever access the caller is allowed instead of naming
        /// rights.
        /// </summary>
        public const int MAXIMUM_ALLOWED = 0x2000000;
        /// <summary>
        /// MessageBox style values, packed into separate fields of one word. MB_YESNO |
        /// MB_ICONQUESTION | MB_DEFBUTTON2 = 4 | 0x20 | 0x100 = 0x124, and masking that with
        /// MB_TYPEMASK, MB_ICONMASK and MB_DEFMASK gives back 4, 0x20 and 0x100.
        /// </summary>
        public static int MB_ABORTRETRYIGNORE = 2;
        /// <summary>
        /// Zero values such as MB_APPLMODAL, MB_DEFBUTTON1 and MB_OK are what a field holds when
        /// nothing is chosen, so test them as (style &amp; mask) == value; a bit test against zero
        /// is never true.
        /// </summary>
        public static int MB_APPLMODAL = 0;
        public static int MB_CANCELTRYCONTINUE = 6;
        public static int MB_DEFAULT_DESKTOP_ONLY = 0x20000;
        public static int MB_DEFBUTTON1 = 0;
        public static int MB_DEFBUTTON2 = 0x100;
        public static int MB_DEFBUTTON3 = 0x200;
        public static int MB_DEFBUTTON4 = 0x300;
        /// <summary>
        /// Covers the default-button field, whose values 0 to 0x300 are choices within it, not
        /// separate bits.
        /// </summary>
        public static int MB_DEFMASK = 0xf00;
        public static int MB_HELP = 0x4000;
        public static int MB_ICONASTERISK = 0x40;
        /// <summary>
        /// MB_ICONERROR, MB_ICONHAND and MB_ICONSTOP all equal 0x10, as do the asterisk/information
        /// and exclamation/warning pairs, so a value read back can't tell which name was used.
        /// </summary>
        public static int MB_ICONERROR = 0x10;
        public static int MB_ICONEXCLAMATION = 0x30;
        public static int MB_ICONHAND = 0x10;
        public static int MB_ICONINFORMATION = 0x40;
        /// <summary>
        /// 240 is 0xf0, the icon field just above the 4-bit button field.
        /// </summary>
        public static int MB_ICONMASK = 240;
        public static int MB_ICONQUESTION = 0x20;
        public static int MB_ICONSTOP = 0x10;
        public static int MB_ICONWARNING = 0x30;
        public static int MB_MISCMASK = 0xc000;
        public static int MB_MODEMASK = 0x3000;
        public static int MB_NOFOCUS = 0x8000;
        public static int MB_OK = 0;
        public static int MB_OKCANCEL = 1;
        public static int MB_RETRYCANCEL = 5;
        public static int MB_RIGHT = 0x80000;
        public static int MB_RTLREADING = 0x100000;
        public static int MB_SERVICE_NOTIFICATION = 0x200000;
        /// <summary>
        /// Has the same bit as MB_TOPMOST, so only the calling context decides which meaning it
        /// carries.
        /// </summary>
        public static int MB_SERVICE_NOTIFICATION_NT3X = 0x40000;
        public static int MB_SETFOREGROUND = 0x10000;
        public static int MB_SYSTEMMODAL = 0x1000;
        public static int MB_TASKMODAL = 0x2000;
        public static int MB_TOPMOST = 0x40000;
        public static int MB_TYPEMASK = 15;
        public static int MB_USERICON = 0x80;
        public static int MB_YESNO = 4;
        public static int MB_YESNOCANCEL = 3;
        public const uint MERGECOPY = 0xc000ca;
        public const uint MERGEPAINT = 0xbb0226;
        /// <summary>
        /// Message sent to a menu window to get the menu handle behind it.
        /// </summary>
        public static int MN_GETHMENU = 0x1e1;
        /// <summary>
        /// Flags for mouse_event and SendInput. With MOUSEEVENTF_ABSOLUTE the coordinates are
        /// normalized to 0 to 65535 across the screen, so a move to an absolute point uses
        /// MOUSEEVENTF_MOVE | MOUSEEVENTF_ABSOLUTE = 0x8001.
        /// </summary>
        public const uint MOUSEEVENTF_ABSOLUTE = 0x8000;
        public const uint MOUSEEVENTF_LEFTDOWN = 2;
        public const uint MOUSEEVENTF_LEFTUP = 4;
        public const uint MOUSEEVENTF_MIDDLEDOWN = 0x20;
        public const uint MOUSEEVENTF_MIDDLEUP = 0x40;
        public const uint MOUSEEVENTF_MOVE = 1;
        public const uint MOUSEEVENTF_RIGHTDOWN = 8;
        public const uint MOUSEEVENTF_RIGHTUP = 0x10;
        /// <summary>
        /// Used with MOUSEEVENTF_ABSOLUTE to map the normalized range over the whole virtual
        /// desktop instead of the primary screen.
        /// </summary>
        public const uint MOUSEEVENTF_VIRTUALDESK = 0x4000;
        /// <summary>
        /// The accompanying data carries the wheel movement, one notch being 120 and negative
        /// values turning toward the user.
        /// </summary>
        public const uint MOUSEEVENTF_WHEEL = 0x800;
        /// <summary>
        /// The accompanying data says which extra button is meant.
        /// </summary>
        public const uint MOUSEEVENTF_XDOWN = 0x80;
        public const uint MOUSEEVENTF_XUP = 0x100;
        /// <summary>
        /// Needs uint: 0x80000000 is above int.MaxValue.
        /// </summary>
        public const uint NOMIRRORBITMAP = 0x80000000;
        public const uint NOTSRCCOPY = 0x330008;
        public const uint NOTSRCERASE = 0x1100a6;
        public const uint PATCOPY = 0xf00021;
        public const uint PATINVERT = 0x5a0049;
        public const uint PATPAINT = 0xfb0a09;
        /// <summary>
        /// RedrawWindow flags; RDW_INVALIDATE | RDW_ERASE | RDW_UPDATENOW | RDW_ALLCHILDREN = 1 | 4
        /// | 0x100 | 0x80 = 0x185 repaints a window and its children at once.
        /// </summary>
        public const uint RDW_ALLCHILDREN = 0x80;
        public const uint RDW_ERASE = 4;
        public const uint RDW_ERASENOW = 0x200;
        public const uint RDW_FRAME = 0x400;
        public const uint RDW_INTERNALPAINT = 2;
        public const uint RDW_INVALIDATE = 1;
        public const uint RDW_NOCHILDREN = 0x40;
        public const uint RDW_NOERASE = 0x20;
        public const uint RDW_NOFRAME = 0x800;
        public const uint RDW_NOINTERNALPAINT = 0x10;
        public const uint RDW_UPDATENOW = 0x100;
        /// <summary>
        /// Opposite of RDW_INVALIDATE: removes areas from the update region instead of adding them.
        /// </summary>
        public const uint RDW_VALIDATE = 8;
        public const uint SRCAND = 0x8800c6;
        public const uint SRCCOPY = 0xcc0020;
        public const uint SRCERASE = 0x440328;
        public const uint SRCINVERT = 0x660046;
        public const uint SRCPAINT = 0xee0086;
        /// <summary>
        /// SetWindowPos flags. SWP_NOMOVE | SWP_NOSIZE | SWP_NOACTIVATE = 2 | 1 | 0x10 = 0x13
        /// changes only the Z order, leaving position, size and focus as they are.
        /// </summary>
        public const int SWP_ASYNCWINDOWPOS = 0x4000;
        public const int SWP_DEFERERASE = 0x2000;
        public const int SWP_DRAWFRAME = 0x20;
        /// <summary>
        /// Same bit as SWP_DRAWFRAME; either name makes the system recompute the frame after a
        /// style change.
        /// </summary>
        public const int SWP_FRAMECHANGED = 0x20;
        public const int SWP_HIDEWINDOW = 0x80;
        public const int SWP_NOACTIVATE = 0x10;
        public const int SWP_NOCOPYBITS = 0x100;
        public const int SWP_NOMOVE = 2;
        /// <summary>
        /// Same bit as SWP_NOREPOSITION.
        /// </summary>
        public const int SWP_NOOWNERZORDER = 0x200;
        public const int SWP_NOREDRAW = 8;
        public const int SWP_NOREPOSITION = 0x200;
        public const int SWP_NOSENDCHANGING = 0x400;
        public const int SWP_NOSIZE = 1;
        public const int SWP_NOZORDER = 4;
        public const int SWP_SHOWWINDOW = 0x40;
        /// <summary>
        /// Sent as the character in WM_UNICHAR to ask whether a window handles that message at all.
        /// </summary>
        public static int UNICODE_NOCHAR = 0xffff;
        public const uint WHITENESS = 0xff0062;
        /// <summary>
        /// Window message ids, compared against the message number in a window procedure or passed
        /// to SendMessage and PostMessage.
        /// </summary>
        public static int WM_ACTIVATE = 6;
        public static int WM_ACTIVATEAPP = 0x1c;
        public static int WM_AFXFIRST = 0x360;
        public static int WM_AFXLAST = 0x37f;
        /// <summary>
        /// Start of the range for messages private to one application; WM_APP + 1 is 0x8001.
        /// </summary>
        public static int WM_APP = 0x8000;
        public static int WM_APPCOMMAND = 0x319;
        public static int WM_ASKCBFORMATNAME = 780;
        public static int WM_CANCELJOURNAL = 0x4b;
        public static int WM_CANCELMODE = 0x1f;
        public static int WM_CAPTURECHANGED = 0x215;
        public static int WM_CHANGECBCHAIN = 0x30d;
        public static int WM_CHANGEUISTATE = 0x127;
        public static int WM_CHAR = 0x102;
        public static int WM_CHARTOITEM = 0x2f;
        public static int WM_CHILDACTIVATE = 0x22;
        public static int WM_CLEAR = 0x303;
        public static int WM_CLOSE = 0x10;
        public static int WM_COMMAND = 0x111;
        public static int WM_COMMNOTIFY = 0x44;
        public static int WM_COMPACTING = 0x41;
        public static int WM_COMPAREITEM = 0x39;
        public static int WM_CONTEXTMENU = 0x7b;
        public static int WM_COPY = 0x301;
        public static int WM_COPYDATA = 0x4a;
        public static int WM_CREATE = 1;
        public static int WM_CTLCOLORBTN = 0x135;
        public static int WM_CTLCOLORDLG = 0x136;
        public static int WM_CTLCOLOREDIT = 0x133;
        public static int WM_CTLCOLORLISTBOX = 0x134;
        public static int WM_CTLCOLORMSGBOX = 306;
        public static int WM_CTLCOLORSCROLLBAR = 0x137;
        public static int WM_CTLCOLORSTATIC = 0x138;
        public static int WM_CUT = 0x300;
        public static int WM_DEADCHAR = 0x103;
        public static int WM_DELETEITEM = 0x2d;
        public static int WM_DESTROY = 2;
        public static int WM_DESTROYCLIPBOARD = 0x307;
        public static int WM_DEVMODECHANGE = 0x1b;
        public static int WM_DEVICECHANGE = 0x219;
        public static int WM_DISPLAYCHANGE = 0x7e;
        public static int WM_DRAWCLIPBOARD = 0x308;
        public static int WM_DRAWITEM = 0x2b;
        public static int WM_DROPFILES = 0x233;
        public static int WM_ENABLE = 10;
        public static int WM_ENDSESSION = 0x16;
        public static int WM_ENTERIDLE = 0x121;
        public static int WM_ENTERMENULOOP = 0x211;
        public static int WM_ENTERSIZEMOVE = 0x231;
        public static int WM_ERASEBKGND = 0x14;
        public static int WM_EXITMENULOOP = 530;
        public static int WM_EXITSIZEMOVE = 562;
        public static int WM_FONTCHANGE = 0x1d;
        public static int WM_GETDLGCODE = 0x87;
        public static int WM_GETFONT = 0x31;
        public static int WM_GETHOTKEY = 0x33;
        public static int WM_GETICON = 0x7f;
        public static int WM_GETMINMAXINFO = 0x24;
        public static int WM_GETOBJECT = 0x3d;
        public static int WM_GETTEXT = 13;
        public static int WM_GETTEXTLENGTH = 14;
        public static int WM_HANDHELDFIRST = 0x358;
        public static int WM_HANDHELDLAST = 0x35f;
        public static int WM_HELP = 0x53;
        public static int WM_HOTKEY = 0x312;
        public static int WM_HSCROLL = 0x114;
        public static int WM_HSCROLLCLIPBOARD = 0x30e;
        public static int WM_ICONERASEBKGND = 0x27;
        public static int WM_IME_CHAR = 0x286;
        public static int WM_IME_COMPOSITION = 0x10f;
        public static int WM_IME_COMPOSITIONFULL = 0x284;
        public static int WM_IME_CONTROL = 0x283;
        public static int WM_IME_ENDCOMPOSITION = 0x10e;
        public static int WM_IME_KEYDOWN = 0x290;
        public static int WM_IME_KEYUP = 0x291;
        public static int WM_IME_KEYLAST = 0x10f;
        public static int WM_IME_NOTIFY = 0x282;
        public static int WM_IME_REQUEST = 0x288;
        public static int WM_IME_SELECT = 0x285;
        public static int WM_IME_SETCONTEXT = 0x281;
        public static int WM_IME_STARTCOMPOSITION = 0x10d;
        public static int WM_INITDIALOG = 0x110;
        public static int WM_INITMENU = 0x116;
        public static int WM_INITMENUPOPUP = 0x117;
        public static int WM_INPUT = 0xff;
        public static int WM_INPUTLANGCHANGE = 0x51;
        public static int WM_INPUTLANGCHANGEREQUEST = 80;
        public static int WM_KEYDOWN = 0x100;
        /// <summary>
        /// WM_KEYFIRST and WM_KEYLAST bound the keyboard messages, so 0x100 &lt;= msg &lt;= 0x109
        /// catches WM_KEYDOWN through WM_UNICHAR.
        /// </summary>
        public static int WM_KEYFIRST = 0x100;
        public static int WM_KEYLAST = 0x109;
        public static int WM_KEYUP = 0x101;
        public static int WM_KILLFOCUS = 8;
        public static int WM_LBUTTONDBLCLK = 0x203;
        public static int WM_LBUTTONDOWN = 0x201;
        public static int WM_LBUTTONUP = 0x202;
        public static int WM_MBUTTONDBLCLK = 0x209;
        public static int WM_MBUTTONDOWN = 0x207;
        public static int WM_MBUTTONUP = 520;
        public static int WM_MDIACTIVATE = 0x222;
        public static int WM_MDICASCADE = 0x227;
        public static int WM_MDICREATE = 0x220;
        public static int WM_MDIDESTROY = 0x221;
        public static int WM_MDIGETACTIVE = 0x229;
        public static int WM_MDIICONARRANGE = 0x228;
        public static int WM_MDIMAXIMIZE = 0x225;
        public static int WM_MDINEXT = 0x224;
        public static int WM_MDIREFRESHMENU = 0x234;
        public static int WM_MDIRESTORE = 0x223;
        public static int WM_MDISETMENU = 560;
        public static int WM_MDITILE = 550;
        public static int WM_MEASUREITEM = 0x2c;
        public static int WM_MENUCHAR = 0x120;
        public static int WM_MENUCOMMAND = 0x126;
        public static int WM_MENUDRAG = 0x123;
        public static int WM_MENUGETOBJECT = 0x124;
        public static int WM_MENURBUTTONUP = 290;
        public static int WM_MENUSELECT = 0x11f;
        public static int WM_MOUSEACTIVATE = 0x21;
        /// <summary>
        /// This range runs 0x200 to 0x20d and ends at WM_XBUTTONDBLCLK; it leaves out
        /// WM_MOUSEHOVER, WM_MOUSELEAVE and the non-client WM_NC mouse messages.
        /// </summary>
        public static int WM_MOUSEFIRST = 0x200;
        public static int WM_MOUSEHOVER = 0x2a1;
        public static int WM_MOUSELAST = 0x20d;
        public static int WM_MOUSELEAVE = 0x2a3;
        public static int WM_MOUSEMOVE = 0x200;
        public static int WM_MOUSEWHEEL = 0x20a;
        public static int WM_MOVE = 3;
        public static int WM_MOVING = 0x216;
        public static int WM_NCACTIVATE = 0x86;
        public static int WM_NCCALCSIZE = 0x83;
        public static int WM_NCCREATE = 0x81;
        public static int WM_NCDESTROY = 130;
        public static int WM_NCHITTEST = 0x84;
        public static int WM_NCLBUTTONDBLCLK = 0xa3;
        public static int WM_NCLBUTTONDOWN = 0xa1;
        public static int WM_NCLBUTTONUP = 0xa2;
        public static int WM_NCMBUTTONDBLCLK = 0xa9;
        public static int WM_NCMBUTTONDOWN = 0xa7;
        public static int WM_NCMBUTTONUP = 0xa8;
        public static int WM_NCMOUSEHOVER = 0x2a0;
        public static int WM_NCMOUSELEAVE = 0x2a2;
        public static int WM_NCMOUSEMOVE = 160;
        public static int WM_NCPAINT = 0x85;
        public static int WM_NCRBUTTONDBLCLK = 0xa6;
        public static int WM_NCRBUTTONDOWN = 0xa4;
        public static int WM_NCRBUTTONUP = 0xa5;
        public static int WM_NCXBUTTONDBLCLK = 0xad;
        public static int WM_NCXBUTTONDOWN = 0xab;
        public static int WM_NCXBUTTONUP = 0xac;
        public static int WM_NEXTDLGCTL = 40;
        public static int WM_NEXTMENU = 0x213;
        public static int WM_NOTIFY = 0x4e;
        public static int WM_NOTIFYFORMAT = 0x55;
        public static int WM_NULL = 0;
        public static int WM_PAINT = 15;
        public static int WM_PAINTCLIPBOARD = 0x309;
        public static int WM_PAINTICON = 0x26;
        public static int WM_PALETTECHANGED = 0x311;
        public static int WM_PALETTEISCHANGING = 0x310;
        public static int WM_PARENTNOTIFY = 0x210;
        public static int WM_PASTE = 770;
        public static int WM_PENWINFIRST = 0x380;
        public static int WM_PENWINLAST = 0x38f;
        public static int WM_POWER = 0x48;
        public static int WM_POWERBROADCAST = 0x218;
        public static int WM_PRINT = 0x317;
        public static int WM_PRINTCLIENT = 792;
        public static int WM_QUERYDRAGICON = 0x37;
        public static int WM_QUERYENDSESSION = 0x11;
        public static int WM_QUERYNEWPALETTE = 0x30f;
        public static int WM_QUERYOPEN = 0x13;
        public static int WM_QUERYUISTATE = 0x129;
        public static int WM_QUEUESYNC = 0x23;
        public static int WM_QUIT = 0x12;
        public static int WM_RBUTTONDBLCLK = 0x206;
        public static int WM_RBUTTONDOWN = 0x204;
        public static int WM_RBUTTONUP = 0x205;
        public static int WM_RENDERALLFORMATS = 0x306;
        public static int WM_RENDERFORMAT = 0x305;
        public static int WM_SETCURSOR = 0x20;
        public static int WM_SETFOCUS = 7;
        public static int WM_SETFONT = 0x30;
        public static int WM_SETHOTKEY = 50;
        public static int WM_SETICON = 0x80;
        public static int WM_SETREDRAW = 11;
        public static int WM_SETTEXT = 12;
        /// <summary>
        /// Same id as WM_WININICHANGE, so a handler matching either one catches both.
        /// </summary>
        public static int WM_SETTINGCHANGE = 0x1a;
        public static int WM_SHOWWINDOW = 0x18;
        public static int WM_SIZE = 5;
        public static int WM_SIZECLIPBOARD = 0x30b;
        public static int WM_SIZING = 0x214;
        public static int WM_SPOOLERSTATUS = 0x2a;
        public static int WM_STYLECHANGED = 0x7d;
        public static int WM_STYLECHANGING = 0x7c;
        public static int WM_SYNCPAINT = 0x88;
        public static int WM_SYSCHAR = 0x106;
        public static int WM_SYSCOLORCHANGE = 0x15;
        public static int WM_SYSCOMMAND = 0x112;
        public static int WM_SYSDEADCHAR = 0x107;
        public static int WM_SYSKEYDOWN = 0x104;
        public static int WM_SYSKEYUP = 0x105;
        public static int WM_TABLET_FIRST = 0x2c0;
        public static int WM_TABLET_LAST = 0x2df;
        public static int WM_TCARD = 0x52;
        public static int WM_THEMECHANGED = 0x31a;
        public static int WM_TIMECHANGE = 30;
        public static int WM_TIMER = 0x113;
        public static int WM_UNDO = 0x304;
        public static int WM_UNICHAR = 0x109;
        public static int WM_UNINITMENUPOPUP = 0x125;
        public static int WM_UPDATEUISTATE = 0x128;
        /// <summary>
        /// Start of the range reserved for a window class's own messages, below WM_APP.
        /// </summary>
        public static int WM_USER = 0x400;
        public static int WM_USERCHANGED = 0x54;
        public static int WM_VKEYTOITEM = 0x2e;
        public static int WM_VSCROLL = 0x115;
        public static int WM_VSCROLLCLIPBOARD = 0x30a;
        public static int WM_WINDOWPOSCHANGED = 0x47;
        public static int WM_WINDOWPOSCHANGING = 70;
        public static int WM_WININICHANGE = 0x1a;
        public static int WM_WTSSESSION_CHANGE = 0x2b1;
        public static int WM_XBUTTONDBLCLK = 0x20d;
        public static int WM_XBUTTONDOWN = 0x20b;
        public static int WM_XBUTTONUP = 0x20c;
        /// <summary>
        /// Extended style bits, as stored under GWL_EXSTYLE.
        /// </summary>
        public const int WS_EX_ACCEPTFILES = 0x10;
        public const int WS_EX_APPWINDOW = 0x40000;
        public const int WS_EX_CLIENTEDGE = 0x200;
        public const int WS_EX_COMPOSITED = 0x2000000;
        public const int WS_EX_CONTEXTHELP = 0x400;
        public const int WS_EX_CONTROLPARENT = 0x10000;
        public const int WS_EX_DLGMODALFRAME = 1;
        /// <summary>
        /// A layered window shows nothing until its layered attributes are set with
        /// SetLayeredWindowAttributes or UpdateLayeredWindow.
        /// </summary>
        public const int WS_EX_LAYERED = 0x80000;
        public const int WS_EX_LAYOUTRTL = 0x400000;
        /// <summary>
        /// WS_EX_LEFT, WS_EX_LTRREADING and WS_EX_RIGHTSCROLLBAR are zero, the defaults that
        /// WS_EX_RIGHT, WS_EX_RTLREADING and WS_EX_LEFTSCROLLBAR switch away from.
        /// </summary>
        public const int WS_EX_LEFT = 0;
        public const int WS_EX_LEFTSCROLLBAR = 0x4000;
        public const int WS_EX_LTRREADING = 0;
        public const int WS_EX_MDICHILD = 0x40;
        public const int WS_EX_NOACTIVATE = 0x8000000;
        public const int WS_EX_NOINHERITLAYOUT = 0x100000;
        public const int WS_EX_NOPARENTNOTIFY = 4;
        /// <summary>
        /// Composite: WS_EX_WINDOWEDGE | WS_EX_CLIENTEDGE = 0x100 | 0x200 = 0x300.
        /// </summary>
        public const int WS_EX_OVERLAPPEDWINDOW = 0x300;
        /// <summary>
        /// Composite: WS_EX_WINDOWEDGE | WS_EX_TOOLWINDOW | WS_EX_TOPMOST = 0x100 | 0x80 | 8 =
        /// 0x188.
        /// </summary>
        public const int WS_EX_PALETTEWINDOW = 0x188;
        public const int WS_EX_RIGHT = 0x1000;
        public const int WS_EX_RIGHTSCROLLBAR = 0;
        public const int WS_EX_RTLREADING = 0x2000;
        public const int WS_EX_STATICEDGE = 0x20000;
        public const int WS_EX_TOOLWINDOW = 0x80;
        public const int WS_EX_TOPMOST = 8;
        /// <summary>
        /// Together with WS_EX_LAYERED, lets mouse input fall through to the windows beneath.
        /// </summary>
        public const int WS_EX_TRANSPARENT = 0x20;
        public const int WS_EX_WINDOWEDGE = 0x100;
        /// <summary>
        /// Kept as long because 0x80000000 is above int.MaxValue; passing it to an int style needs
        /// unchecked((int)WS_POPUP), which is int.MinValue.
        /// </summary>
        public const long WS_POPUP = 0x80000000L;
        public const int WS_BORDER = 0x800000;
        /// <summary>
        /// Composite: WS_BORDER | WS_DLGFRAME = 0x800000 | 0x400000 = 0xc00000.
        /// </summary>
        public const int WS_CAPTION = 0xc00000;
        public const int WS_CHILD = 0x40000000;
        public const int WS_CHILDWINDOW = 0x40000000;
        public const int WS_CLIPCHILDREN = 0x2000000;
        public const int WS_CLIPSIBLINGS = 0x4000000;
        public const int WS_DISABLED = 0x8000000;
        public const int WS_DLGFRAME = 0x400000;
        /// <summary>
        /// WS_GROUP and WS_TABSTOP reuse the bits of WS_MINIMIZEBOX and WS_MAXIMIZEBOX; which
        /// meaning applies depends on whether the window is a dialog control or a top-level window.
        /// </summary>
        public const int WS_GROUP = 0x20000;
        public const int WS_HSCROLL = 0x100000;
        /// <summary>
        /// WS_ICONIC equals WS_MINIMIZE, as WS_SIZEBOX equals WS_THICKFRAME and WS_TILED equals
        /// WS_OVERLAPPED.
        /// </summary>
        public const int WS_ICONIC = 0x20000000;
        public const int WS_MAXIMIZE = 0x1000000;
        public const int WS_MAXIMIZEBOX = 0x10000;
        public const int WS_MINIMIZE = 0x20000000;
        public const int WS_MINIMIZEBOX = 0x20000;
        public const int WS_OVERLAPPED = 0;
        /// <summary>
        /// Composite: WS_CAPTION | WS_SYSMENU | WS_THICKFRAME | WS_MINIMIZEBOX | WS_MAXIMIZEBOX =
        /// 0xc00000 + 0x80000 + 0x40000 + 0x20000 + 0x10000 = 0xcf0000.
        /// </summary>
        public const int WS_OVERLAPPEDWINDOW = 0xcf0000;
        /// <summary>
        /// Composite: WS_POPUP | WS_BORDER | WS_SYSMENU = 0x80000000 | 0x800000 | 0x80000 =
        /// 0x80880000, long for the same reason as WS_POPUP.
        /// </summary>
        public const long WS_POPUPWINDOW = 0x80880000L;
        public const int WS_SIZEBOX = 0x40000;
        public const int WS_SYSMENU = 0x80000;
        public const int WS_TABSTOP = 0x10000;
        public const int WS_THICKFRAME = 0x40000;
        public const int WS_TILED = 0;
        public const int WS_TILEDWINDOW = 0xcf0000;
        public const int WS_VISIBLE = 0x10000000;
        public const int WS_VSCROLL = 0x200000;
    }
}
