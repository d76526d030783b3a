// Stand-in for the camera image effects that scripts fetch by type name (GetComponent("Name")) and switch
// on and off through MonoBehaviour.enabled: plain scripts with nothing to draw.
using UnityEngine;

public class ChannelMixer : MonoBehaviour { }

public class ChromaticAberration : MonoBehaviour { }

public class ContrastVignette : MonoBehaviour { }

public class AnalogTV : MonoBehaviour { }

public class Noise : MonoBehaviour { }

public class Glitch : MonoBehaviour { }
