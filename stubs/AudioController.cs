// オーディオツールキットの代わり (スタンドイン)。音は鳴らさず、聞こえるはずのものを記録する。
using System.Globalization;
using UnityEngine;

public static class AudioController
{
    public static void Play(string audio_id) => Debug.Log("Play " + audio_id);

    public static void PlayMusic(string audio_id) => Debug.Log("PlayMusic " + audio_id);

    public static void StopMusic(float fade_out) => Debug.Log("StopMusic " + fade_out.ToString(CultureInfo.InvariantCulture));
}
