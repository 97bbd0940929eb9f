using System.Collections.Generic;
using Client.AS;

namespace Client
{
    /// <summary>
    /// Class representing FavoriteItem
    /// </summary>
    public class FavoriteItem : SpravCommonItem
    { 

        /// <summary>
        /// Flag means whether the item is folder
        /// </summary>
        public bool IsFolder = false;

        /// <summary>
        /// Parent folder identifier
        /// </summary>
        public int ParentId = 0;

        /// <summary>
        /// Order number of the item
        /// </summary>
        public int Order = 0;

        /// <summary>
        /// Found search results preserved for faster performance
        /// </summary>
        public List<SearchResultItem> SearchResultItems = new List<SearchResultItem>();

    }
}
