/*
 * Packs a set of folders into one archive by handing every setting to
 * Methods.Compress.CompressFolders. The constructor copies the generic activity's properties and
 * maps its parameters. Any exception becomes an error result wrapped in a FilesException.
 */
using DataModels;
using Exceptions.generic;
using Logger;
using Parser;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace FilesEvents.Folders.CompressFolders
{
    class CompressFoldersActivity : BaseActivity
    {
        #region Attributes

        CompressFoldersParameters _parameters;

        #endregion

        #region Constructor

        public CompressFoldersActivity(BaseActivity activity, List<Variable> variables)
        {
            // Atribuye los parámetros a la actividad
            foreach (var item in activity.GetType().GetProperties())
            {
                // Has to run before ActivityParameters is mapped, since that value is set by this
                // copy.
                this.GetType().GetProperty(item.Name).SetValue(this, item.GetValue(activity, null), null);

            }

            var jsonParameters = Parser.JsonActivityParser.MapJsonToClass<CompressFoldersParameters>(this.ActivityParameters);

            _parameters = Parser.JsonActivityParser.ParseActivity2<CompressFoldersParameters>(jsonParameters, variables, true);
        }
        #endregion

        #region Public methods

        public ActivityResult RunCompress(List<Variable> variables, ILogger logger)
        {
            try
            {
                // Every argument is an underscored twin except CompressFormat, which is passed as
                // stored. Whether a format value is accepted is decided inside Methods.Compress.
                Methods.Compress.CompressFolders(_parameters._Path, _parameters._FolderNames, _parameters._DestinationFolder, _parameters._ZipName, _parameters.CompressFormat);

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);

            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, default(Guid?),
                    new FilesException("Error al comprimir.", ex));
            }
        }

        #endregion
    }
}
