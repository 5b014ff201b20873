/*
 * Moves the given messages from INBOX to the account's archive folder over a Limilabs IMAP
 * connection and reports the outcome as a bool instead of throwing.
 */
using MimeKit;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;
using MailKit.Security;
using Exceptions.generic;
using Translator;
using EmailEvents.GetEmail;
using System;
using System.Collections.Generic;
using MailKit.Net.Smtp;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Mail;
using Limilabs.Client.IMAP;
using Limilabs.Mail;

namespace EmailEvents.ModifyStateOfMail.Methods
{
    class Archive
    {
        /// <summary>
        /// Returns false for an empty list or on any exception, and true once every move has been
        /// issued. A failure part way through leaves the earlier messages already moved.
        /// </summary>
        internal static bool ArchiveMethod(ModifyStateOfMailParameters _parameters, List<UniqueId> messageUids, Imap imap)
        {
            if (messageUids.Count > 0)
            {
                try
                {
                    

                    List<long> uids = new List<long>();
                    foreach (UniqueId u in messageUids)
                    {
                        // Converts MailKit's UniqueId through its decimal text: UniqueId 4521
                        // gives "4521", then 4521.0, then 4521L.
                        uids.Add((long)Convert.ToDouble(u.ToString()));
                    }


                    if (uids.Count > 0)
                    {
                        // IMAP UIDs are relative to the selected folder, so INBOX must be selected
                        // before any move.
                        imap.SelectInbox();

                        // Builds the well-known folders from the server's folder list so the
                        // archive folder can be looked up.
                        CommonFolders folders = new CommonFolders(imap.GetFolders());

                        foreach (long uid in uids)
                        {

                            imap.MoveByUID(uid, folders.Archive);
                        }
                    }
                    

                    return true;
                }
                catch (Exception)
                {
                    return false;
                }



            }
            else
            {
                return false;
            }
        }
    }
}
