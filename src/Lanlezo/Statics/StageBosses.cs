/*
 * Static data row holding only a UnitId string, loaded under the key "StageBosses".
 */
namespace Lanlezo.Statics
{
    public class StageBosses : Data
    {
        public StageBosses()
        {
        }

        public string UnitId;
    }
}
