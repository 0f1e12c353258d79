/*
 * Nine int states from zero to eight, covering connection, listening, client presence and an
 * analysis error.
 */
namespace jalmeBex.Ris.Base.Utility_AI.Gui {
    public enum SocketState : int {
        Connecting = 0,
        Connected = 1,
        Reconnection = 2,
        Disconnect = 3,
        StartListening = 4,
        StopListening = 5,
        ClientOnline = 6,
        ClientOnOff = 7,
        AnalysisError = 8,
    }
}
