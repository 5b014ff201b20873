/*
 * Shuffles a list variable in place during a run: the constructor copies the generic activity's
 * properties and parses its settings against the variables, and RunShuffle turns success or any
 * exception into an ActivityResult for IdNextActivityTrue.
 */
using Parser;
using Translator;
using DataModels;
using Exceptions.generic;
using Extensions;
using ListEvents.ListEvents;
using Logger;
using System.Collections;

namespace ListEvents.Shuffle
{
    public class ShuffleActivity : BaseActivity
    {
        private ShuffleParameters _parameters;
        public ShuffleActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            var mappParamaters = JsonActivityParser.MapJsonToClass<ShuffleParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(mappParamaters, variables, true);
        }

        public ActivityResult RunShuffle(List<Variable> variables, ILogger logger)
        {
            try
            {
                var isTrue = ShuffleMethod(ref variables, _parameters.VariableName);
                return BuildActivityResult(isTrue, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (ListException e)
            {
                // Errors take the same next activity as success, with the second flag true and the
                // exception attached.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: e);
            }
            catch (Exception e)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: new ListException(Localization.Translate("Lists_ExceptionGeneric", "BasicPackageTranslator"), e));
            }
        }

        internal static bool ShuffleMethod(ref List<Variable> variables, string variableName)
        {
            var list = (IList)variables.GetVariable(variableName).Value;

            // Fisher-Yates: each position from the end swaps with a random index at or before it,
            // so every order is equally likely; three items swap index 2 with j in 0..2, then 1
            // with j in 0..1, and lists of zero or one item stay as they are.
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = Random.Shared.Next(i + 1);
                (list[i], list[j]) = (list[j], list[i]);
            }

            return true;
        }
    }
}
