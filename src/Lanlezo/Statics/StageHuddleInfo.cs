/*
 * Static data row pairing a stage number with a Rewards string, loaded under the key
 * "StageHuddleInfo".
 */
namespace Lanlezo.Statics
{
    public class StageHuddleInfo : Data
    {
        public StageHuddleInfo()
        {
        }

        public int Stage;

        public string Rewards;
    }
}
