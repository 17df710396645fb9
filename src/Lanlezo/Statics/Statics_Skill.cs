namespace Lanlezo.Statics
{
    public static partial class Statics_Skill
    {
        public static SkillInfo GetData(string id)
        {
            // No key check first. Statics_Bullet.GetData shows the checked form.
            return DataBase.Get<SkillInfo>(id);
        }
    }
}
