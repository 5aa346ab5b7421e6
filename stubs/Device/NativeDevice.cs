// Stand-in for the phone's native side (store, ads, analytics, sign-in, leaderboard, microphone),
// not a device: each request is printed as one line. The store refuses every purchase, always.
using System;
using UnityEngine;

public static class NativeDevice
{
    static int s_BestScore;

    public static bool IsMicOn { get; private set; }

    // Answers a request of the game's ExternalInterfaceHandler.
    public static string Request(string type, string data)
    {
        Console.WriteLine("device: " + type + " " + data);
        switch (type)
        {
            case "InAppNonConsumable":
            case "InAppConsumable":
            case "SignIn":
                return "false";
            case "MicStatus":
                IsMicOn = data == "1";
                break;
            case "Send_Score":
                int score;
                if (int.TryParse(data, out score)) s_BestScore = Math.Max(s_BestScore, score);
                break;
            case "Show_Score":
                Console.WriteLine("leaderboard: best " + s_BestScore);
                break;
            case "Show_FullScreen_Ads":
                // The ad covers the game, and the ad SDK tells the scene.
                GameObject pauseOnAds = GameObject.Find("PauseOnAdds");
                if (pauseOnAds != null) pauseOnAds.SendMessage("PuaseOnAds");
                break;
        }
        return "true";
    }

    // A rewarded video, always watched to its end.
    public static void ShowRewardedVideo(Action<bool> onFinished)
    {
        Console.WriteLine("device: RewardedVideo");
        onFinished(true);
    }

    // Forgets the microphone and the leaderboard: each test starts from here.
    public static void Reset()
    {
        IsMicOn = false;
        s_BestScore = 0;
    }
}
