// Stand-in for the Play Games plugin's saved-game client: each save is a file under persistentDataPath/SavedGames.
using System.IO;
using UnityEngine;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus { Success, TimeoutError, AuthenticationError, InternalError }
    public enum ConflictResolutionStrategy { UseLongestPlaytime }

    public interface ISavedGameMetadata { string Filename { get; } }

    class SavedGameMetadata : ISavedGameMetadata { public string Filename { get; set; } }

    public class SavedGameMetadataUpdate
    {
        public string Description;

        public class Builder
        {
            readonly SavedGameMetadataUpdate update = new SavedGameMetadataUpdate();
            public Builder WithUpdatedDescription(string description) { update.Description = description; return this; }
            public SavedGameMetadataUpdate Build() { return update; }
        }
    }

    public class SavedGameClient
    {
        readonly PlayGamesLocalUser user;

        internal SavedGameClient(PlayGamesLocalUser user) { this.user = user; }

        static string PathOf(ISavedGameMetadata game) { return Path.Combine(Application.persistentDataPath, "SavedGames", game.Filename); }

        /// <summary>
        /// The source and strategy arguments are ignored here; the real plugin uses them to choose
        /// between cache and network and to settle conflicting copies.
        /// </summary>
        public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy strategy,
            System.Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            // The callback runs before this method returns, while the real plugin answers later.
            if (user.authenticated) callback(SavedGameRequestStatus.Success, new SavedGameMetadata { Filename = filename });
            else callback(SavedGameRequestStatus.AuthenticationError, null);
        }

        public void CommitUpdate(ISavedGameMetadata game, SavedGameMetadataUpdate update, byte[] data,
            System.Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            if (!user.authenticated) { callback(SavedGameRequestStatus.AuthenticationError, game); return; }
            Directory.CreateDirectory(Path.GetDirectoryName(PathOf(game)));
            File.WriteAllBytes(PathOf(game), data);
            Debug.Log("PlayGames: saved game " + game.Filename + " committed: " + update.Description);
            callback(SavedGameRequestStatus.Success, game);
        }

        public void ReadBinaryData(ISavedGameMetadata game, System.Action<SavedGameRequestStatus, byte[]> callback)
        {
            if (!user.authenticated) { callback(SavedGameRequestStatus.AuthenticationError, null); return; }
            callback(SavedGameRequestStatus.Success, File.Exists(PathOf(game)) ? File.ReadAllBytes(PathOf(game)) : new byte[0]);
        }
    }
}
