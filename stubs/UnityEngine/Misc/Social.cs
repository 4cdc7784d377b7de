// Stand-in for Unity (not Unity): Social, with no signed-in user.
namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string userName { get; }
        string id { get; }
    }
    internal class StandInUser : ILocalUser
    {
        /// <summary>
        /// Empty name and id, since no user is ever signed in.
        /// </summary>
        public string userName { get { return ""; } }
        public string id { get { return ""; } }
    }
}
namespace UnityEngine
{
    public static class Social
    {
        static readonly SocialPlatforms.ILocalUser s_user = new SocialPlatforms.StandInUser();
        public static SocialPlatforms.ILocalUser localUser { get { return s_user; } }
    }
}
