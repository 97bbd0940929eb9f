/*
 * Defines the fixed sets of link types that a document's links are grouped into. A Links built for
 * Reverse or Direct gets seven types numbered 2 to 8, a None one gets only type 1, and any other
 * direction leaves Items empty. GetItemById then finds a type by its number, and each LinkType
 * carries a DocLinkItems list that callers fill and clear.
 */
using System.Collections.Generic;

namespace Client
{
    public class Links
    {
        public List<LinkType> Items = new List<LinkType>();

        /// <summary>
        /// Names are read from Localizable once, in the language current at construction. Reverse
        /// and direct types share the numbers 2 to 8, so one DocLinkItem.LinkType value selects the
        /// matching entry in either list.
        /// </summary>
        public Links(LinkDirection linkDir)
        {
            Items.Clear();

            switch (linkDir)
            {
                case LinkDirection.Reverse :
                    Items.Add(new LinkType(Localizable.Links.AmendBy[Localizable.lang], 2));
                    Items.Add(new LinkType(Localizable.Links.RepealedBy[Localizable.lang], 3));
                    Items.Add(new LinkType(Localizable.Links.RevisedBy[Localizable.lang], 4));
                    Items.Add(new LinkType(Localizable.Links.ReferredToIn[Localizable.lang], 5));
                    Items.Add(new LinkType(Localizable.Links.InterpretedBy[Localizable.lang], 6));
                    Items.Add(new LinkType(Localizable.Links.SupplementedBy[Localizable.lang], 7));
                    Items.Add(new LinkType(Localizable.Links.RelatedLegislation[Localizable.lang], 8));
                    break;
                case LinkDirection.Direct :
                    Items.Add(new LinkType(Localizable.Links.AmendmentTo[Localizable.lang], 2));
                    Items.Add(new LinkType(Localizable.Links.Repeals[Localizable.lang], 3));
                    Items.Add(new LinkType(Localizable.Links.PreviousRevision[Localizable.lang], 4));
                    Items.Add(new LinkType(Localizable.Links.RefersTo[Localizable.lang], 5));
                    Items.Add(new LinkType(Localizable.Links.Interprets[Localizable.lang], 6));
                    Items.Add(new LinkType(Localizable.Links.SupplementaryTo[Localizable.lang], 7));
                    Items.Add(new LinkType(Localizable.Links.CourtPractice[Localizable.lang], 8));
                    break;
                case LinkDirection.None:
                    Items.Add(new LinkType(Localizable.Links.OtherParts[Localizable.lang], 1));
                    break;
            }
        }

        /// <summary>
        /// Linear search in list order that returns the first type with the number, or null when
        /// none has it, as for 1 in a Reverse list.
        /// </summary>
        public LinkType GetItemById(int id)
        {
            foreach (LinkType lt in this.Items)
            {
                if (lt.Number == id)
                {
                    return lt;
                }
            }

            return null;
        }
    }

    public class LinkType
    {
        public string Name;
        public int Number;

        public List<Client.AS.DocLinkItem> DocLinkItems;

        /// <summary>
        /// Both constructors start DocLinkItems as an empty list, so callers can add to it without
        /// a null check.
        /// </summary>
        public LinkType()
        {
            Name = "";
            Number = 0;
            DocLinkItems = new List<Client.AS.DocLinkItem>();
        }

        public LinkType(string name, int num)
        {
            Name = name;
            Number = num;
            DocLinkItems = new List<Client.AS.DocLinkItem>();
        }
    }
}
