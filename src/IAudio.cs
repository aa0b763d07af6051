/*
 * Declares a single method that plays an audio file given by name.
 */
namespace GetApp
{
    public interface IAudio
    {
        void PlayAudioFile(string fileName);
    }
}
