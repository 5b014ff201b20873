using DataModels;
using Engine.MouseKeyboard;
using Exceptions;
using KeyCaptureForm.Structs;
using Logger;
using Parser;
using System;
using System.Collections.Generic;
using System.Linq;
using Translator;

namespace KeyboardEvents.PulsationKey
{
    class PulsationKeyActivity : BaseActivity
    {
        private readonly PulsationKeyParameters _parameters;

        public PulsationKeyActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            var parameters = JsonActivityParser.MapJsonToClass<PulsationKeyParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
        }

        public ActivityResult RunPulsationKey(ILogger logger)
        {
            try
            {
                // Las teclas son los nombres de VirtualKeyCode; un nombre desconocido es un error
                var keys = _parameters.Keys.Select(key => Enum.Parse<VirtualKeyCode>(key).ToString()).ToList();

                switch (_parameters.PulsationType)
                {
                    case "Hold":
                        keys.ForEach(MouseEngine.KeyDown);
                        break;
                    case "Release":
                        keys.ForEach(MouseEngine.KeyUp);
                        break;
                    default:
                        // Pulsation: se pulsan todas las teclas y se sueltan en orden inverso
                        keys.ForEach(MouseEngine.KeyDown);
                        Enumerable.Reverse(keys).ToList().ForEach(MouseEngine.KeyUp);
                        break;
                }

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new CustomException(Localization.Translate("Keyboard_ExceptionPulsationKey", "BasicPackageTranslator"), ex));
            }
        }
    }
}
