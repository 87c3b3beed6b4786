/*
 * Turns a CrownList's sub-chains into a fixed six-row grid of name and url cells, and reports
 * whether any sub-chain carries a changed tag. GetComponent walks SubchainList once and routes
 * each entry by its Rank into one of six ListComponentItem rows and one of six column slots. It
 * then wraps the rows in a ListComponentContent. GetContentTag walks the same list on its own and
 * stops at the first name or url tag marked Changed. The two methods share no state, so they can
 * be called in any order on the same entity.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.Entity.MaterialStyleContent;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.ComponentService
{
    /// <summary>
    /// Stateless helper: both members are static and read only from the CrownList passed in.
    /// </summary>
    public class ListComponentService
    {
        /// <summary>
        /// Always returns exactly six rows, even when SubchainList is empty. Each Rank value maps
        /// to one fixed row and column, and a Rank outside the thirty-six listed cases is ignored
        /// because the switch has no default. When two sub-chains share a Rank, the later one in
        /// the list overwrites the earlier one.
        /// </summary>
        public static ListComponentContent GetComponent(CrownList entity)
        {
            // SubchainList is read directly, so entity and its SubchainList must be non-null; a
            // null list throws on the Count check below.
            List<CrownListSubchain> scList = entity.SubchainList;
            // The six rows start empty, so any cell with no matching sub-chain keeps the default
            // values of a new ListComponentItem.
            var listcomponentitem1 = new ListComponentItem();
            var listcomponentitem2 = new ListComponentItem();
            var listcomponentitem3 = new ListComponentItem();
            var listcomponentitem4 = new ListComponentItem();
            var listcomponentitem5 = new ListComponentItem();
            var listcomponentitem6 = new ListComponentItem();
            var componentRowList = new List<ListComponentItem>();

            // With no sub-chains the loop is skipped, and the six blank rows are still returned
            // below.
            if (scList.Count > 0)
            {
                foreach (CrownListSubchain sc in scList)
                {
                    // Rank selects both the row (First through Six) and the column (Col1 through
                    // Col6). Each case copies Name and Url together, so a cell's name and url
                    // always come from the same sub-chain.
                    switch (sc.Rank)
                    {
                        case CrownListSubchainRank.FirstCol1:
                            listcomponentitem1.Col1Name = sc.Name;
                            listcomponentitem1.Col1Url = sc.Url;
                            break;

                        case CrownListSubchainRank.FirstCol2:
                            listcomponentitem1.Col2Name = sc.Name;
                            listcomponentitem1.Col2Url = sc.Url;

                            break;

                        // Example: a sub-chain with Rank FirstCol3 fills Col3Name and Col3Url of
                        // the first row, which ends up at index 0 of ComponentRowList.
                        case CrownListSubchainRank.FirstCol3:
                            listcomponentitem1.Col3Name = sc.Name;
                            listcomponentitem1.Col3Url = sc.Url;
                            break;

                        case CrownListSubchainRank.FirstCol4:
                            listcomponentitem1.Col4Name = sc.Name;
                            listcomponentitem1.Col4Url = sc.Url;

                            break;

                        case CrownListSubchainRank.FirstCol5:
                            listcomponentitem1.Col5Name = sc.Name;
                            listcomponentitem1.Col5Url = sc.Url;
                            break;

                        case CrownListSubchainRank.FirstCol6:
                            listcomponentitem1.Col6Name = sc.Name;
                            listcomponentitem1.Col6Url = sc.Url;
                            break;

                        // Second row, placed at index 1 of the result.
                        case CrownListSubchainRank.SecondCol1:
                            listcomponentitem2.Col1Name = sc.Name;
                            listcomponentitem2.Col1Url = sc.Url;
                            break;

                        case CrownListSubchainRank.SecondCol2:
                            listcomponentitem2.Col2Name = sc.Name;
                            listcomponentitem2.Col2Url = sc.Url;

                            break;

                        case CrownListSubchainRank.SecondCol3:
                            listcomponentitem2.Col3Name = sc.Name;
                            listcomponentitem2.Col3Url = sc.Url;
                            break;

                        case CrownListSubchainRank.SecondCol4:
                            listcomponentitem2.Col4Name = sc.Name;
                            listcomponentitem2.Col4Url = sc.Url;

                            break;

                        case CrownListSubchainRank.SecondCol5:
                            listcomponentitem2.Col5Name = sc.Name;
                            listcomponentitem2.Col5Url = sc.Url;
                            break;

                        case CrownListSubchainRank.SecondCol6:
                            listcomponentitem2.Col6Name = sc.Name;
                            listcomponentitem2.Col6Url = sc.Url;
                            break;

                        // Third row, placed at index 2 of the result.
                        case CrownListSubchainRank.ThirdCol1:
                            listcomponentitem3.Col1Name = sc.Name;
                            listcomponentitem3.Col1Url = sc.Url;
                            break;

                        case CrownListSubchainRank.ThirdCol2:
                            listcomponentitem3.Col2Name = sc.Name;
                            listcomponentitem3.Col2Url = sc.Url;

                            break;

                        case CrownListSubchainRank.ThirdCol3:
                            listcomponentitem3.Col3Name = sc.Name;
                            listcomponentitem3.Col3Url = sc.Url;
                            break;

                        case CrownListSubchainRank.ThirdCol4:
                            listcomponentitem3.Col4Name = sc.Name;
                            listcomponentitem3.Col4Url = sc.Url;

                            break;

                        case CrownListSubchainRank.ThirdCol5:
                            listcomponentitem3.Col5Name = sc.Name;
                            listcomponentitem3.Col5Url = sc.Url;
                            break;

                        case CrownListSubchainRank.ThirdCol6:
                            listcomponentitem3.Col6Name = sc.Name;
                            listcomponentitem3.Col6Url = sc.Url;
                            break;

                        // Fourth row, placed at index 3 of the result.
                        case CrownListSubchainRank.FourCol1:
                            listcomponentitem4.Col1Name = sc.Name;
                            listcomponentitem4.Col1Url = sc.Url;
                            break;

                        case CrownListSubchainRank.FourCol2:
                            listcomponentitem4.Col2Name = sc.Name;
                            listcomponentitem4.Col2Url = sc.Url;

                            break;

                        case CrownListSubchainRank.FourCol3:
                            listcomponentitem4.Col3Name = sc.Name;
                            listcomponentitem4.Col3Url = sc.Url;
                            break;

                        case CrownListSubchainRank.FourCol4:
                            listcomponentitem4.Col4Name = sc.Name;
                            listcomponentitem4.Col4Url = sc.Url;

                            break;

                        case CrownListSubchainRank.FourCol5:
                            listcomponentitem4.Col5Name = sc.Name;
                            listcomponentitem4.Col5Url = sc.Url;
                            break;

                        case CrownListSubchainRank.FourCol6:
                            listcomponentitem4.Col6Name = sc.Name;
                            listcomponentitem4.Col6Url = sc.Url;
                            break;

                        // Fifth row, placed at index 4 of the result.
                        case CrownListSubchainRank.FiveCol1:
                            listcomponentitem5.Col1Name = sc.Name;
                            listcomponentitem5.Col1Url = sc.Url;
                            break;

                        case CrownListSubchainRank.FiveCol2:
                            listcomponentitem5.Col2Name = sc.Name;
                            listcomponentitem5.Col2Url = sc.Url;

                            break;

                        case CrownListSubchainRank.FiveCol3:
                            listcomponentitem5.Col3Name = sc.Name;
                            listcomponentitem5.Col3Url = sc.Url;
                            break;

                        case CrownListSubchainRank.FiveCol4:
                            listcomponentitem5.Col4Name = sc.Name;
                            listcomponentitem5.Col4Url = sc.Url;

                            break;

                        case CrownListSubchainRank.FiveCol5:
                            listcomponentitem5.Col5Name = sc.Name;
                            listcomponentitem5.Col5Url = sc.Url;
                            break;

                        case CrownListSubchainRank.FiveCol6:
                            listcomponentitem5.Col6Name = sc.Name;
                            listcomponentitem5.Col6Url = sc.Url;
                            break;

                        // Sixth row, placed at index 5 of the result.
                        case CrownListSubchainRank.SixCol1:
                            listcomponentitem6.Col1Name = sc.Name;
                            listcomponentitem6.Col1Url = sc.Url;
                            break;

                        case CrownListSubchainRank.SixCol2:
                            listcomponentitem6.Col2Name = sc.Name;
                            listcomponentitem6.Col2Url = sc.Url;

                            break;

                        case CrownListSubchainRank.SixCol3:
                            listcomponentitem6.Col3Name = sc.Name;
                            listcomponentitem6.Col3Url = sc.Url;
                            break;

                        case CrownListSubchainRank.SixCol4:
                            listcomponentitem6.Col4Name = sc.Name;
                            listcomponentitem6.Col4Url = sc.Url;

                            break;

                        case CrownListSubchainRank.SixCol5:
                            listcomponentitem6.Col5Name = sc.Name;
                            listcomponentitem6.Col5Url = sc.Url;
                            break;

                        case CrownListSubchainRank.SixCol6:
                            listcomponentitem6.Col6Name = sc.Name;
                            listcomponentitem6.Col6Url = sc.Url;
                            break;
                    }
                }
            }
            // The add order fixes each row's position: the row filled by First ranks sits at index
            // 0 and the row filled by Six ranks at index 5. Reordering these calls reorders the
            // rows that every reader of ComponentRowList sees.
            componentRowList.Add(listcomponentitem1);
            componentRowList.Add(listcomponentitem2);
            componentRowList.Add(listcomponentitem3);
            componentRowList.Add(listcomponentitem4);
            componentRowList.Add(listcomponentitem5);
            componentRowList.Add(listcomponentitem6);

            // Only ComponentRowList is set; any other members of ListComponentContent keep their
            // defaults.
            var content = new ListComponentContent
            {
                ComponentRowList = componentRowList
            };

            return content;
        }


        /// <summary>
        /// Returns ColumnState.Changed as soon as one sub-chain has NameTag or UrlTag equal to
        /// Changed, and ColumnState.None otherwise, including for an empty list. Any other tag
        /// value counts the same as None. Example: with tags (None, None) then (None, Changed), the
        /// loop returns Changed at the second sub-chain without looking further.
        /// </summary>
        public static ColumnState GetContentTag(CrownList entity)
        {
            // Same precondition as GetComponent: SubchainList must be non-null, since Count is
            // read directly.
            List<CrownListSubchain> scList = entity.SubchainList;
            if (scList.Count > 0)
            {
                foreach (CrownListSubchain sc in scList)
                {
                    // NameTag is tested before UrlTag, but both lead to the same return, so the
                    // order only decides which check ends the loop.
                    if (sc.NameTag == ColumnState.Changed)
                    {
                        return ColumnState.Changed;
                    }
                    if (sc.UrlTag == ColumnState.Changed)
                    {
                        return ColumnState.Changed;
                    }
                }
            }
            return ColumnState.None;
        }
    }
}
