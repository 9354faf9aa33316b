namespace GooglePlayGames.BasicApi.SavedGame
{
    using System;

    /// <summary>
    /// <para>Metadata associated with a saved game.  This interface represents all.
    /// eventually consistent metadata associated with the save.</para>
    /// <para>
    /// It is important to note that none of this data should be used for
    /// authoritative purposes.
    /// Since conflict resolution can happen at any point, none of this data
    /// can be considered authoritative.
    /// For example, the modification time is just a best guess based on
    /// current devices that have synchronized with the cloud.
    /// For authoritative data on a per save slot basis, see the save data itself.
    /// </para>
    /// </summary>
    public interface ISavedGameMetadata
    {

        /// <value>Indicates whether or not the metadata is open.</value>
        bool IsOpen
        {
            get;
        }

        /// <value>Returns the filename of this save game.</value>
        string Filename
        {
            get;
        }

        /// <value>Returns the description of this save game.</value>
        string Description
        {
            get;
        }

        /// <value>Returns the URL for the image used for this saved game.</value>
        string CoverImageURL
        {
            get;
        }

        /// <value>Returns the total amount of time played for this save.</value>
        TimeSpan TotalTimePlayed
        {
            // UseLongestPlaytime compares this value across conflicting saves, so it decides which
            // save wins.
            get;
        }

        /// <value>Returns the last time the metadata was updated.  Note that
        /// this is based on eventually consistent metadata and should not
        /// be considered authoritative.</value>
        DateTime LastModifiedTimestamp
        {
            // Comparing saves by this value can pick the wrong one, because devices sync at
            // different times.
            get;
        }
    }
}
