using DataModels;
using Engine.MouseKeyboard;
using Exceptions;
using Logger;
using Parser;
using System;
using System.Collections.Generic;
using Translator;

namespace KeyboardEvents.Write
{
    class WriteActivity : BaseActivity
    {
        private readonly WriteParameters _parameters;

        public WriteActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            var parameters = JsonActivityParser.MapJsonToClass<WriteParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
        }

        public ActivityResult RunWrite(ILogger logger)
        {
            try
            {
                MouseEngine.Write(_parameters._Text, _parameters._TimeBetweenKeys);
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new CustomException(Localization.Translate("Keyboard_ExceptionWriting", "BasicPackageTranslator"), ex));
            }
        }
    }
}
