/*
 * Moves a set of found Exchange items to a folder chosen by name. MoveMethod builds its own
 * ExchangeService from the user, the decrypted password and the domain against a fixed Exchange
 * Online EWS endpoint. It maps MoveTo to a well-known folder and moves all item ids in one call.
 * It reports success as true and turns any exception into false.
 */
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Linq;
using Extensions;


namespace ExchangeEmailEvents.Read.Methods
{
    internal class Move
    {
        internal static bool MoveMethod(ExchangeEmailReadParameters _parameters, FindItemsResults<Item> messages)
        {
            try
            {
                ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2013_SP1);
                // _Password holds an encrypted value, and it is decrypted here when the
                // credentials are built.
                service.Credentials = new WebCredentials(_parameters.User, StringExtensions.Decrypt(_parameters._Password),_parameters.Domain);
                service.Url = new Uri("https://outlook.office365.com/ews/exchange.asmx");
                if (service != null)
                {
                    // An empty result set makes no server call but still returns true.
                    if (messages.Count() != 0)
                    {
                        var itemIds = messages.Items.Select(p => p.Id);
                        WellKnownFolderName folderName;
                 
                        // Matching is case-insensitive through ToUpper. "ArchiveFolder" maps to
                        // ArchiveRoot, and any other value, such as "Archive", falls to Inbox. A
                        // null MoveTo throws and so returns false.
                        switch (_parameters.MoveTo.ToUpper())
                        {
                            case "DRAFTS":
                                folderName = WellKnownFolderName.Drafts;
                                break;
                            case "SENTITEMS":
                                folderName = WellKnownFolderName.SentItems;
                                break;
                            case "JUNKEMAIL":
                                folderName = WellKnownFolderName.JunkEmail;
                                break;
                            case "ARCHIVEFOLDER":
                                folderName = WellKnownFolderName.ArchiveRoot;
                                break;
                            default: // by default is inbox
                                folderName = WellKnownFolderName.Inbox;
                                break;
                        }
                        service.MoveItems(itemIds, folderName);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
    }
}
