// Stand-in for the phone's music player control (HTCAudioManager): one player shared by every
// instance, that only tells what it was asked to do.
using System;

public class HTCAudioManager
{
    static bool playing;
    static int track = 1;

    static void Say(string what)
    {
        Console.Error.WriteLine("[phone] music player: " + what + " (track " + track + ", " + (playing ? "playing" : "stopped") + ")");
    }

    public void PlayPause()
    {
        playing = !playing;
        Say(playing ? "play" : "pause");
    }

    public void Pause()
    {
        playing = false;
        Say("pause");
    }

    public void Next()
    {
        track++;
        Say("next");
    }

    public void Prev()
    {
        if (track > 1)
            track--;
        Say("previous");
    }

    public bool IsPlaying()
    {
        return playing;
    }
}
