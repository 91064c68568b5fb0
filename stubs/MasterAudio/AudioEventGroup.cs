// Master Audio stand-in: not the Master Audio package. AudioEventGroup is only named, by
// ICustomEventReceiver, so it is an empty class.
namespace DarkTonic.MasterAudio {
	public class AudioEventGroup { }
}
