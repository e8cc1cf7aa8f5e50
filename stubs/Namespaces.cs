// Stand-ins for outside namespaces that src/ only names in `using` lines (Facebook SDK, Unity IAP,
// Unity Ads, social platforms, Unity events, the IAP stores). C# needs a namespace to hold at least
// one type before `using` can name it, so each holds one tiny internal placeholder class.

namespace Facebook.Unity { internal class Placeholder { } }

namespace UnityEngine.Purchasing { internal class Placeholder { } }

namespace UnityEngine.Advertisements { internal class Placeholder { } }

namespace UnityEngine.SocialPlatforms { internal class Placeholder { } }

namespace UnityEngine.Events { internal class Placeholder { } }

namespace Stores { internal class Placeholder { } }
