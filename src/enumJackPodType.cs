/// <summary>
/// Three members numbered 0 to 2. JACK_POD_100 is zero and therefore the default.
/// </summary>
public enum enumJackPodType
    {
        JACK_POD_100    = 0,
        JACK_POD_50     = 1,
        JACK_POD_25     = 2,
    }
