// Stand-ins for DOTween (DG.Tweening) and Firebase Remote Config: the scripts only name them with
// `using`, so they are empty namespaces.
namespace DG.Tweening { }
namespace Firebase.RemoteConfig { }
