/*
 * Named integer codes; SYY_NO_ERROR is zero and the rest are positive, grouped near 1, 10 and 20.
 */
namespace jalmeBex.Ris.Base.Utility_AI.Gui {
    public enum ErrorCode : int {
        SYY_NO_ERROR = 0,
        SYY_SDK_REPEAT_INIT = 1,
        SYY_SDK_NO_INIT = 2,
        SYY_SYS_ERROR = 10,
        SYY_LOG_INIT_NO_PERMISSION = 11,
        SYY_NO_IMPLEMENTION = 11,
        SYY_VIDEO_END_FRAME = 20,
    }
}
