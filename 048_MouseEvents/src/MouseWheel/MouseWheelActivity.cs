/*
 * Runs one mouse-wheel activity. The constructor copies the generic activity's properties onto
 * this object, then turns its JSON parameters into MouseWheelParameters resolved against the run's
 * variables. RunMouseWheel checks the two counts, scrolls one notch at a time with the interval
 * between notches, and turns success or any exception into an ActivityResult instead of throwing.
 */
using DataModels;
using Engine.MouseKeyboard;
using Exceptions;
using Logger;
using Parser;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Translator;

namespace MouseEvents.MouseWheel
{
    class MouseWheelActivity : BaseActivity
    {
        private readonly MouseWheelParameters _parameters;

        public MouseWheelActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies each public property of the passed activity onto this object by name. This
            // has to come first, because the parsing below reads ActivityParameters, and the
            // results later read SingleOutput.
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            // The int fields that RunMouseWheel reads are marked JsonIgnore, so this mapping
            // leaves them at 0. They are set, if at all, by ParseActivity2 using the variables.
            var parameters = JsonActivityParser.MapJsonToClass<MouseWheelParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
        }

        public async Task<ActivityResult> RunMouseWheel(ILogger logger, CancellationToken cancellationToken)
        {
            try
            {
                // Both checks run before any scrolling, so a negative value fails without moving
                // the wheel.
                if (_parameters._ScrollTimes < 0) throw new CustomException(Localization.Translate("Mouse_ExceptionScrollTimes", "BasicPackageTranslator"));
                if (_parameters._Interval < 0) throw new CustomException(Localization.Translate("Mouse_ExceptionInterval", "BasicPackageTranslator"));

                for (int i = 0; i < _parameters._ScrollTimes; i++)
                {
                    // The wait comes only between notches, so N scrolls give N-1 waits.
                    // ScrollTimes 3 with Interval 200 gives scroll, 200 ms, scroll, 200 ms,
                    // scroll. ScrollTimes 0 skips the loop and still reports success.
                    if (i > 0) await Task.Delay(_parameters._Interval, cancellationToken);
                    // Only the exact text "Down" scrolls down (-1). "Up", "down" or any other
                    // value scrolls up (+1).
                    MouseEngine.MouseWheel(_parameters.UpDown == "Down" ? -1 : 1);
                }

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (CustomException ex)
            {
                // A validation error is returned, not rethrown, and the true-exit id is still
                // passed.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, ex);
            }
            catch (Exception ex)
            {
                // Anything else, including the cancellation thrown by Task.Delay, is returned as a
                // translated generic CustomException built with the original exception.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new CustomException(Localization.Translate("Mouse_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }
        }
    }
}
