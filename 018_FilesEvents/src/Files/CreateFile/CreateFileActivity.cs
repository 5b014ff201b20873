using DataModels;
using Exceptions.generic;
using Logger;
using Parser;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Translator;

namespace FilesEvents.Files.CreateFile
{
    internal class CreateFileActivity : BaseActivity
    {
        #region Private attributes & Constructor

        private CreateFileParameters _parameters;

        public CreateFileActivity(BaseActivity activity, List<Variable> variables)
        {
            // Get activity info
            foreach (PropertyInfo property in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            // Parse activity parameters (Basic type)
            CreateFileParameters activityParams = JsonActivityParser.MapJsonToClass<CreateFileParameters>(ActivityParameters);

            // Parse activity parameters (Complex type)
            this._parameters = JsonActivityParser.ParseActivity2<CreateFileParameters>(activityParams, variables);
        }
        #endregion

        #region Methods

        public ActivityResult RunCreate()
        {
            try
            {
                // Create file
                CreateFile(this._parameters._Path, this._parameters._FileName, this._parameters._Extension, this._parameters.Overwrite, this._parameters.CreatePath);


                return this.BuildActivityResult(true, false, this.SingleOutput, default, this._parameters.IdNextActivityTrue, default);
            }
            catch (Exception ex)
            {
                // Error response
                return this.BuildActivityResult(false, true, this.SingleOutput, default, this._parameters.IdNextActivityTrue, default, new FilesException(ex.Message));
            }
        }

        private static void CreateFile(string path, string fileName, string extension, bool overwrite, bool createPath)
        {

            var parseFileName = fileName + "." + extension;
            // Set up the file path
            var filePath = Path.Combine(path, parseFileName);

            //Create Path
            if (!Directory.Exists(path))
            {
                if (createPath)
                {
                    Directory.CreateDirectory(path);
                }
                else
                {
                    throw new FilesException(Translator.Localization.Translate("Files_ExceptionPathDoesntExist"));
                }
            }
            // Check if the file exists and if we are allowed to overwrite it
            if (!overwrite && File.Exists(filePath))
            {
                return;
            }

            // Create the file (this will overwrite if it already exists)
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                // The file is created and closed automatically due to the using block
            }
        }
        #endregion

    }
}
