// Stand-ins for the ad and game-services plug-ins (Unity Ads, Google Mobile Ads, Play Games and
// Unity's Social API over it). No network: each prints a line for what a player would see.
// The declarations at the end only let src/GooglePlayGames and src/Com compile; nothing calls them.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.Advertisements {
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions {
        public Action<ShowResult> resultCallback;
    }

    /// <summary>Every video is ready once initialized, and is watched to the end.</summary>
    public static class Advertisement {
        /// <summary>
        /// This is always true here; Unity Ads reports support by platform.
        /// </summary>
        public static bool isSupported { get { return true; } }
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode) {
            isInitialized = true;
        }

        /// <summary>
        /// An ad is ready as soon as Initialize has run, for any placement id; the real service
        /// loads each ad first.
        /// </summary>
        public static bool IsReady(string placementId) {
            return isInitialized;
        }

        /// <summary>
        /// No video plays here: the callback always gets Finished, so a video is never failed or
        /// skipped.
        /// </summary>
        public static void Show(string placementId, ShowOptions options) {
            Console.WriteLine("[Unity Ads] video " + placementId + " played to the end");
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

namespace GoogleMobileAds.Api {
    public enum AdPosition { Top }

    public class AdSize {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest {
        public class Builder {
            public AdRequest Build() {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs {
    }

    public class CustomNativeEventArgs : EventArgs {
    }

    public class BannerView {
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
            this.position = position;
        }

        public void LoadAd(AdRequest request) {
            Console.WriteLine("[AdMob] banner loaded at the " + position.ToString().ToLower());
        }

        public void Destroy() {
            Console.WriteLine("[AdMob] banner destroyed");
        }
    }

    public class InterstitialAd {
        bool loaded;

        public InterstitialAd(string adUnitId) {
        }

        /// <summary>
        /// The ad loads at once with no network; the real ad loads asynchronously and can fail.
        /// </summary>
        public void LoadAd(AdRequest request) {
            loaded = true;
        }

        public bool IsLoaded() {
            return loaded;
        }

        public void Show() {
            Console.WriteLine("[AdMob] interstitial shown");
        }

        public void Destroy() {
            loaded = false;
        }
    }
}

namespace UnityEngine.SocialPlatforms {
    public interface ILeaderboard {
        string id { get; set; }
    }

    public interface ILocalUser {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform {
        ILocalUser localUser { get; }
        ILeaderboard CreateLeaderboard();
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine {
    /// <summary>Forwards to the active platform, which PlayGamesPlatform.Activate sets.</summary>
    public static class Social {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static ILeaderboard CreateLeaderboard() { return Active.CreateLeaderboard(); }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}

namespace GooglePlayGames {
    /// <summary>Sign-in always succeeds; each board keeps the best score reported to it.</summary>
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        class Leaderboard : ILeaderboard {
            public string id { get; set; }
        }

        public static PlayGamesPlatform Activate() {
            UnityEngine.Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return this; } }

        /// <summary>
        /// Sign-in succeeds at once here; the real platform can fail or ask the player.
        /// </summary>
        public void Authenticate(Action<bool> callback) {
            callback(true);
        }

        public ILeaderboard CreateLeaderboard() {
            return new Leaderboard();
        }

        /// <summary>
        /// The best score per board is kept in memory and success is always reported; nothing is
        /// sent.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback) {
            scores[board] = Math.Max(score, scores.TryGetValue(board, out var best) ? best : 0);
            callback(true);
        }

        public void ShowLeaderboardUI() {
            Console.WriteLine("[Play Games] leaderboards:");
            foreach (var board in scores) {
                Console.WriteLine("  " + board.Key + ": " + board.Value);
            }
        }
    }
}

namespace GooglePlayGames.BasicApi {
    public enum CommonStatusCodes { }

    public class PlayerStats {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer {
    public class Invitation {
    }
}

namespace GooglePlayGames.Native.PInvoke {
    public class PlatformConfiguration {
    }
}

namespace Com.Google.Android.Gms.Common.Api {
    public class Status {
    }

    public class GoogleApiClient {
    }

    public class PendingResult<R> {
    }
}

namespace Com.Google.Android.Gms.Games.Stats {
    public class PlayerStats {
    }

    public class Stats_LoadPlayerStatsResultObject {
    }
}
