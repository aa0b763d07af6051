// Stand-in for Plugin.TextToSpeech: no speaker here, so the text that would be spoken is printed.
using System;
using System.Threading.Tasks;

namespace Plugin.TextToSpeech
{
    public static class CrossTextToSpeech
    {
        public static TextToSpeech Current { get; } = new TextToSpeech();
    }

    public class TextToSpeech
    {
        public Task Speak(string text)
        {
            Console.WriteLine("speech: " + text);
            return Task.CompletedTask;
        }
    }
}
