/*
 * Backs up the local GPrefs file to a Play Games saved game and restores it. Both button handlers
 * check the network first and then sign-in. When the player is not signed in, they start sign-in
 * and set signInType so the sign-in callback can resume the chosen action. To save, the code opens
 * the saved game, reads the file as raw bytes and commits them. To load, it opens the saved game,
 * reads the bytes and writes them over the local file before GPrefs.Load runs. Each step runs in
 * the callback of the one before it, and failures are only logged.
 */
using System;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

/// <summary>
/// Saves the GPrefs file to the Play Games saved game "prefs" and loads it back.
/// </summary>
public class ReadWriteGameData : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it stays null until this component has woken.
    /// </summary>
    public static ReadWriteGameData Instance;

    /// <summary>
    /// Saving and loading both open this same name, so a load returns what the last save committed.
    /// </summary>
    private const string savedGameName = "prefs";

    void Awake()
    {
        Instance = this;
    }

    public void SaveBttnClick()
    {
        // Without a network only the alert shows, and no sign-in or request is started.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            AlertPopUp.Instance.ShowAlertPopUp("noNetwork");
        }
        else if (GooglePlayServiceInitialize.Instance.isSignIn)
        {
            SaveGame();
        }
        else
        {
            // signInType tells SignInCallback to save once sign-in succeeds.
            GooglePlayServiceInitialize.Instance.SignIn();
            GooglePlayServiceInitialize.Instance.signInType = GooglePlayServiceInitialize.SignInType.SAVEGAME;
        }
    }

    public void LoadBttnClick()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            AlertPopUp.Instance.ShowAlertPopUp("noNetwork");
        }
        else if (GooglePlayServiceInitialize.Instance.isSignIn)
        {
            LoadGameData();
        }
        else
        {
            // signInType tells SignInCallback to load once sign-in succeeds.
            GooglePlayServiceInitialize.Instance.SignIn();
            GooglePlayServiceInitialize.Instance.signInType = GooglePlayServiceInitialize.SignInType.LOADGAME;
        }
    }

    public void SaveGame()
    {
        // With UseLongestPlaytime, the plugin keeps the copy with the most play time when versions
        // conflict; the save then overwrites the copy it opened.
        PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution(savedGameName, DataSource.ReadCacheOrNetwork,
            ConflictResolutionStrategy.UseLongestPlaytime, OnSavedGameOpenedToSave);
    }

    void OnSavedGameOpenedToSave(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            IO io = IO.Create();
            // The file's bytes go up unchanged, so a later load writes back the same file.
            byte[] data = io.ReadByte(GPrefs.FilePath);
            io.Close();
            // Only the description is updated, stamped with the local time of the save.
            SavedGameMetadataUpdate update = new SavedGameMetadataUpdate.Builder().WithUpdatedDescription("Saved at " + DateTime.Now).Build();
            PlayGamesPlatform.Instance.SavedGame.CommitUpdate(game, update, data, OnSavedGameWritten);
        }
        else
        {
            Debug.Log("Cannot open saved game: " + status);
        }
    }

    void OnSavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        Debug.Log("Saved game written: " + status);
    }

    public void LoadGameData()
    {
        PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution(savedGameName, DataSource.ReadCacheOrNetwork,
            ConflictResolutionStrategy.UseLongestPlaytime, OnSavedGameOpenedToLoad);
    }

    void OnSavedGameOpenedToLoad(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            // Reading is a second request, made only once the open has succeeded.
            PlayGamesPlatform.Instance.SavedGame.ReadBinaryData(game, OnSavedGameDataRead);
        }
        else
        {
            Debug.Log("Cannot open saved game: " + status);
        }
    }

    void OnSavedGameDataRead(SavedGameRequestStatus status, byte[] data)
    {
        if (status != SavedGameRequestStatus.Success)
        {
            Debug.Log("Cannot read saved game: " + status);
            return;
        }
        // A save never committed reads as empty; the local prefs are then kept.
        if (data.Length == 0)
        {
            Debug.Log("No saved game to load");
            return;
        }
        IO io = IO.Create();
        // Write and Close finish before GPrefs.Load, so the file on disk is complete when it runs.
        io.Write(GPrefs.FilePath, data);
        io.Close();
        GPrefs.Load();
    }
}
