// Stand-in for the "icon_view" ActiveX control's interop events (Axicon_viewLib), which is not
// available here: only the two event argument types the workstation's (unwired) handlers name.
namespace Axicon_viewLib
{
    public class _Dicon_viewEvents_current_imageEvent
    {
        public int type;
        public object image;
    }

    public class _Dicon_viewEvents_select_imageEvent
    {
    }
}
