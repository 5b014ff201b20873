using Extensions;
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Security.AccessControl;

namespace ExchangeEmailEvents.ExchangeModifyStateOfMail.Methods
{
    public class Methods
    {
        public static bool ArchiveMethod(ExchangeModifyStateOfMailParameters _parameters, ExchangeService exchange, EmailMessage mail)
        {
            try
            {
                Folder archiveFolder = Folder.Bind(exchange, WellKnownFolderName.ArchiveRoot);
                mail.Move(archiveFolder.Id);
                return true;

            }
            catch (Exception e)
            {
                return false;
            };
        }
        public static bool DeleteMethod(ExchangeModifyStateOfMailParameters _parameters, ExchangeService exchange, EmailMessage mail)
        {
            try
            {
                mail.Delete(DeleteMode.MoveToDeletedItems);
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        public static bool MarkAsReadMethod(ExchangeModifyStateOfMailParameters _parameters, ExchangeService exchange, EmailMessage mail)
        {
            try
            {
                mail.IsRead = true;
                mail.Update(ConflictResolutionMode.AutoResolve);
                return true;
            }
            catch (Exception e) 
            { 
                return false;
            }
        }
        public static bool MarkAsUnseenMethod(ExchangeModifyStateOfMailParameters _parameters, ExchangeService exchange, EmailMessage mail)
        {
            try
            {
                mail.IsRead = false;
                mail.Update(ConflictResolutionMode.AutoResolve);
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
    }
}
