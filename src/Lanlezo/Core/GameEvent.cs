using System;

namespace Lanlezo.Core
{
    public class PieceIncEvent
    {
        public readonly int skinID;
        public readonly int adType;
        public readonly int pieceCnt;

        public PieceIncEvent(int skinID, int adType, int pieceCnt)
        {
            this.skinID = skinID;
            this.adType = adType;
            this.pieceCnt = pieceCnt;
        }
    }

    public static class GameEvent
    {
        public static Action<PieceIncEvent> ProductIncreaseEvent;
        public static Action<string> ProductCheckEvent;
    }
}
