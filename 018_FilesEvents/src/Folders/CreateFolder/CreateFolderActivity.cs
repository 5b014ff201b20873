/*
 * Creates a folder named NewFolderName inside DestinationFolder and reports success or an error
 * result. The constructor copies the generic activity's properties and maps ActivityParameters
 * into CreateFolderParameters before RunCreateFiles does the work.
 */
using DataModels;
using Exceptions.generic;
using Logger;
using Parser;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace FilesEvents.Folders.CreateFolder
{
    public class CreateFolderActivity : BaseActivity
    {
        #region Attributes

        CreateFolderParameters _parameters;

        #endregion

        #region Constructor

        public CreateFolderActivity(BaseActivity activity, List<Variable> variables)
        {
            // Atribuye los parámetros a la actividad
            foreach (var item in activity.GetType().GetProperties())
            {
                // This copy sets ActivityParameters, so it must finish before the mapping below.
                this.GetType().GetProperty(item.Name).SetValue(this, item.GetValue(activity, null), null);

            }

            var jsonParameters = Parser.JsonActivityParser.MapJsonToClass<CreateFolderParameters>(this.ActivityParameters);

            _parameters = Parser.JsonActivityParser.ParseActivity2<CreateFolderParameters>(jsonParameters, variables, true);
        }
        #endregion

        #region Public methods

        public ActivityResult RunCreateFiles(List<Variable> variables, ILogger logger)
        {
            try
            {               
                // CreateDirectory also creates any missing parent folders and does nothing if the
                // folder already exists, so rerunning the step still succeeds. With C:\out and
                // logs the result is C:\out\logs, while a rooted NewFolderName replaces the
                // destination.
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(
                   _parameters._DestinationFolder, _parameters._NewFolderName));

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);

            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, default(Guid?),
                    new FilesException("Exception creating directory " + _parameters._NewFolderName + ".", ex));
            }
        }


        #endregion
    }
}
