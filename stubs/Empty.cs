// Stand-ins for two libraries that the scripts only name in `using` lines: DarkTonic's Master Audio
// and Unity's Standard Assets third-person character. Each namespace needs one type; nothing more is
// used.
namespace DarkTonic.MasterAudio
{
    public class MasterAudio { }
}

namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class ThirdPersonCharacter { }
}
