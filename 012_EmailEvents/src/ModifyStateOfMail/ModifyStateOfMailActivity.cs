using System.Collections.Generic;
using System.Reflection;
using DataModels;
using Exceptions.generic;
using Exceptions;
using Extensions;
using Logger;
using Parser;
using Translator;
using MimeKit;
using EmailEvents.ModifyStateOfMail.Methods;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;
using MailKit.Security;

namespace EmailEvents.ModifyStateOfMail
{
    public class ModifyStateOfMailActivity : BaseActivity
    {
        private ModifyStateOfMailParameters _parameters;

        public ModifyStateOfMailActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (PropertyInfo prop in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }

            var parameters = JsonActivityParser.MapJsonToClass<ModifyStateOfMailParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables);
        }

        public ActivityResult RunModifyState(List<Variable> variables, ILogger logger)
        {
            try
            {
                using (var clientImap = new ImapClient())
                {
                    
                    try
                    {
                        IMAPConection(ref variables, _parameters, clientImap);
                    }
                    catch (Exception ex)
                    {
                        return BuildActivityResult(false, true, false, exception: new EmailException(Localization.Translate("Mail_ExceptionConnectingIMAPClient"), ex));
                    }

                    if (!variables.ContainsVariable(_parameters.MailVariable))
                    {

                        return BuildActivityResult(false, true, false, exception: new EmailException(Localization.Translate("Mail_ExceptionMailVariableDoesntExist") + " " + _parameters.MailVariable));
                    }

                    List<UniqueId> messageUIds;

                    messageUIds = ConnectAndGetInboxFlag(ref variables, clientImap, _parameters);

                    using (Limilabs.Client.IMAP.Imap imap = new Limilabs.Client.IMAP.Imap())
                    {
                        try
                        {
                            IMAPConnectionMethods(ref variables, _parameters, imap);
                        }
                        catch (Exception ex)
                        {
                            return BuildActivityResult(false, true, false, exception: new EmailException(Localization.Translate("Mail_ExceptionConnectingIMAPClient"), ex));
                        }


                        bool successMethod = _parameters.Action.ToUpper() switch
                        {
                            "ARCHIVE" => Methods.Archive.ArchiveMethod(_parameters, messageUIds, imap),
                            "DELETE" => Methods.Delete.DeleteMethod(_parameters, messageUIds, imap),
                            "READ" => Methods.MarkAsRead.MarkAsReadMethod(_parameters, messageUIds, imap),
                            "UNSEEN" => MarkAsUnseen.MarkAsUnseenMethod(_parameters, messageUIds, imap),
                            _ => throw new EmailException(Localization.Translate("Mail_ExceptionConnectingIMAPClient") + " " + _parameters.Action)
                        };

                        imap.Close();
                    }
                   

                    clientImap.Disconnect(true);
                }

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: new EmailException(Localization.Translate("Mail_ExceptionReadingMail"), ex));
            }
        }

        private static void IMAPConnectionMethods(ref List<Variable> variables, ModifyStateOfMailParameters _parameters, Limilabs.Client.IMAP.Imap imap)
        {
            var host = (string)variables.GetVariable("_Host_GetEmailEvent").Value;
            var port = (int)variables.GetVariable("_Port_GetEmailEvent").Value;
            var user = (string)variables.GetVariable("_User_GetEmailEvent").Value;
            var pass = (string)variables.GetVariable("_Pass_GetEmailEvent").Value;

            imap.ConnectSSL(host, port);
            imap.Login(user, pass.Decrypt());
        }


        private static void IMAPConection(ref List<Variable> variables, ModifyStateOfMailParameters _parameters, ImapClient clientImap)
        {
            var host = (string)variables.GetVariable("_Host_GetEmailEvent").Value;
            var port = (int)variables.GetVariable("_Port_GetEmailEvent").Value;
            var user = (string)variables.GetVariable("_User_GetEmailEvent").Value;
            var pass = (string)variables.GetVariable("_Pass_GetEmailEvent").Value;
            clientImap.Connect(host, port, SecureSocketOptions.SslOnConnect);
            clientImap.Authenticate(user, pass.Decrypt());
        }

        private List<UniqueId> ConnectAndGetInboxFlag(ref List<Variable> variables, ImapClient clientImap, ModifyStateOfMailParameters _parameters)
        {
            List<UniqueId> messageUIds = new List<UniqueId>();
            MimeMessage mail = (MimeMessage)variables.GetVariable(_parameters.MailVariable).Value;
            clientImap.Inbox.Open(FolderAccess.ReadOnly);

            var inbox = clientImap.GetFolder("INBOX");
            messageUIds.AddRange(inbox.Search(SearchQuery.HeaderContains("Message-Id", mail.MessageId)));

            return messageUIds;
        }

        private bool SetFlag(ModifyStateOfMailParameters _parameters, ImapClient imap, List<UniqueId> messageUids, MessageFlags messageFlags)
        {
            if (messageUids.Count > 0)
            {
                try
                {
                    var folder = imap.Inbox;
                    imap.Inbox.Open(FolderAccess.ReadWrite);
                    for (int i = 0; i < messageUids.Count; i++)
                    {
                        folder.SetFlags(messageUids[i], messageFlags, true);
                    }

                    if (messageFlags == MessageFlags.Deleted)
                        folder.Expunge();

                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else return true;
        }

        internal static bool ArchiveMethod(ModifyStateOfMailParameters _parameters, List<UniqueId> messageUids, Limilabs.Client.IMAP.Imap imap)
        {
            if (messageUids.Count > 0)
            {
                try
                {
                    List<long> uids = new List<long>();
                    foreach (UniqueId u in messageUids)
                    {
                        uids.Add((long)Convert.ToDouble(u.ToString()));
                    }

                    if (uids.Count > 0)
                    {
                        imap.SelectInbox();

                        foreach (long uid in uids)
                        {
                            imap.DeleteMessageByUID(uid);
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
