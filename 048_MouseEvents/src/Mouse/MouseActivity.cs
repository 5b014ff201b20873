using DataModels;
using Engine.MouseKeyboard;
using Exceptions;
using Logger;
using Parser;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Translator;

namespace MouseEvents.Mouse
{
    class MouseActivity : BaseActivity
    {
        private readonly MouseParameters _parameters;

        public MouseActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            var parameters = JsonActivityParser.MapJsonToClass<MouseParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
        }

        public async Task<ActivityResult> RunMouse(ILogger logger, CancellationToken cancellationToken)
        {
            try
            {
                if (_parameters.Delay < 0) throw new CustomException(Localization.Translate("Mouse_ExceptionDelay", "BasicPackageTranslator"));
                if (_parameters._ClickCount < 0) throw new CustomException(Localization.Translate("Mouse_ExceptionClickCount", "BasicPackageTranslator"));
                if (_parameters._Interval < 0) throw new CustomException(Localization.Translate("Mouse_ExceptionInterval", "BasicPackageTranslator"));

                var button = _parameters.Button switch
                {
                    "RIGHT_BUTTON" => MouseEngine.MOUSE_BUTTONS.RIGHT,
                    "CENTRAL_BUTTON" => MouseEngine.MOUSE_BUTTONS.MIDDLE,
                    _ => MouseEngine.MOUSE_BUTTONS.LEFT
                };

                if (_parameters.Move)
                {
                    // Posición absoluta en pantalla o desplazamiento desde la posición actual
                    var position = _parameters.AbsolutePosition
                        ? new Point(_parameters.PositionX, _parameters.PositionY)
                        : new Point(MouseEngine.Position.X + _parameters.PositionX, MouseEngine.Position.Y + _parameters.PositionY);
                    await MouseEngine.MoveMouseAbsolute(position, _parameters.Delay, cancellationToken);
                }

                if (_parameters.Click)
                {
                    await MouseEngine.MouseClick(_parameters._ClickCount, button, _parameters._Interval, cancellationToken);
                }

                if (_parameters.ButtonPress)
                {
                    MouseEngine.PressButton(button);
                }

                if (_parameters.ButtonRelease)
                {
                    MouseEngine.ReleaseButton(button);
                }

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (CustomException ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, ex);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new CustomException(Localization.Translate("Mouse_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }
        }
    }
}
