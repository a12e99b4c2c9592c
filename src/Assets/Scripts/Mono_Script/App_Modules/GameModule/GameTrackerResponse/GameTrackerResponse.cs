/*
 * Describes the tracker reply: header items plus grid rows, and each row holds items with played
 * and max counts as strings, along with eligible and joined flags. Both top-level lists and each
 * row's items list start as empty lists.
 */
using UnityEngine;

using System.Collections.Generic;

[System.Serializable]
public class GameTrackerResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;
    public ResponsePacket responsePacket;

    [System.Serializable]
    public class ResponsePacket
    {
        
        public List<GameTrackerGridItem> grid_info = new List<GameTrackerGridItem>();
        public List<GameTrackerHeaderItem> headers = new List<GameTrackerHeaderItem>();

        [System.Serializable]
        public class GameTrackerGridItem
        {
            public string title;
            public string sub_title;
            public List<GameTrackerItem> items = new List<GameTrackerItem>();

            [System.Serializable]
            public class GameTrackerItem
            {
                public string title;         
                /// <summary>
                /// played and max are strings, so any numeric comparison needs them parsed first.
                /// </summary>
                public string played;         
                public string max;                  
                public bool eligible;         
                public bool joined;         
                public string premium_tournaments_id;
            }
        }

        [System.Serializable]
        public class GameTrackerHeaderItem
        {
            public string title;
            public string sub_title;
            public string info;
        }
    }
}
