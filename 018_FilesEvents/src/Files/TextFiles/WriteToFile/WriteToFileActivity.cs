/*
 * Writes a configured text to a project file, replacing any earlier content. The constructor
 * copies the generic activity's properties onto this instance and maps ActivityParameters into
 * WriteToFileParameters. RunWrite calls WriteToFile and turns any exception into an error result.
 */
using DataModels;
using Exceptions.generic;
using Extensions;
using GlobalVariables;
using Logger;
using Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Translator;

namespace FilesEvents.Files.TextFiles.WriteToFile
{
    class WriteToFileActivity : BaseActivity
    {

        #region Attributes

        WriteToFileParameters _parameters;

        #endregion

        #region Constructor

        public WriteToFileActivity(BaseActivity activity, List<Variable> variables)
        {
            // Atribuye los parámetros a la actividad
            foreach (var item in activity.GetType().GetProperties())
            {
                // ActivityParameters is among the copied properties, so this loop must finish
                // before the parameters are mapped.
                this.GetType().GetProperty(item.Name).SetValue(this, item.GetValue(activity, null), null);

            }

            var jsonParameters = Parser.JsonActivityParser.MapJsonToClass<WriteToFileParameters>(this.ActivityParameters);

            _parameters = Parser.JsonActivityParser.ParseActivity2<WriteToFileParameters>(jsonParameters, variables, true);
        }
        #endregion

        #region Public methods

        public ActivityResult RunWrite(List<Variable> variables, string projectPath, ILogger logger)
        {
            try
            {
                this.WriteToFile(_parameters._Path, projectPath, _parameters._TextToWrite, _parameters.CreateFile);

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);

            }
            catch (Exception ex)
            {
                // Only the message of the caught exception is kept, wrapped in a new
                // FilesException.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue,
                    default(Guid?), new FilesException(ex.Message));
            }
        }

        #endregion

        #region Private methods
        
        void WriteToFile(string path, string projectPath, string textToWrite, bool createFile)
        {
            string filePath = GetProjectFilePath(projectPath, path);

            // With CreateFile false the file must already exist. With true, WriteAllText creates
            // it, but its folder must exist or DirectoryNotFoundException is thrown.
            if(!createFile)
            {
                if (!File.Exists(filePath))
                    throw new FilesException(Localization.Translate("Files_ExceptionFileDoesntExist", "BasicPackageTranslator"));
            }
            // Replaces the whole content of the file in both cases; nothing is appended.
            File.WriteAllText(filePath, textToWrite);
        }

        #endregion
    }
}
