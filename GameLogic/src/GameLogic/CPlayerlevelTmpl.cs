/*
 * Player level template row: the level, the experience required and string-encoded unlock data,
 * all public fields with no behavior.
 */
using System;
using BrivaNex.Utility;

namespace GameLogic
{
    public class CPlayerlevelTmpl
    {
        public Byte Level;
        public int Exp;
        public String Reward;
        public String Device;
        public String Creature;
        public String Botany;
        public Byte CropNum;
        public Byte BotanyNum;
        public String Recipe;
        public String Function;
        public Byte Order;
    }
}
