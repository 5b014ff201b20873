/*
 * Code-behind for one filter row: it holds an EmailFilter supplied by the parent and a flag,
 * isFilterKeyDes, that is set whenever the filter name contains "seen" in any letter case. The
 * flag is computed once in OnInitialized and again on each title change. ChangeFilterTitleValue
 * writes the new name into Filter, recomputes the flag, re-renders and then raises
 * OnFilterChanged. RemoveFilter hands the same Filter object back through OnFilterRemoved.
 */
using Microsoft.AspNetCore.Components;
using Translator;
using EmailEvents.GetEmail;
using DataModels;

namespace EmailEventsIde.GetEmailIde
{
    public partial class FilterComponent
    {
        /// <summary>
        /// Starts true, so the key label renders disabled when Filter is null.
        /// </summary>
        private bool isFilterKeyDes = true;
        [Parameter]
        public EmailFilter Filter { get; set; } 

        [Parameter] 
        public EventCallback<EmailFilter> OnFilterRemoved { get; set; }

        [Parameter]
        public EventCallback OnFilterChanged { get; set; }

        [Parameter]
        public List<EmailFilter> FiltersSelect { get; set; }

        [Parameter]
        public List<Variable> Variables { get; set; }

        /// <summary>
        /// Static, so every instance shares one list.
        /// </summary>
        public static List<string> filters = new List<string>
        {
            "",
            "LISTFILTER.NOTSEEN",
            "LISTFILTER.SEEN",
            "LISTFILTER.SUBJECT",
            "LISTFILTER.BODY",
            "LISTFILTER.FROM",
            "LISTFILTER.TO",
            "LISTFILTER.CC",
            "LISTFILTER.NOTANSWERED",
            "LISTFILTER.DATE",
            "LISTFILTER.DATEBEFORE",
            "LISTFILTER.DATEAFTER"
        };

        protected override void OnInitialized()
        {
            base.OnInitialized();
            if(Filter != null)
            {
                // Matches both "LISTFILTER.SEEN" and "LISTFILTER.NOTSEEN".
                if (Filter.Filter.Contains("seen", StringComparison.CurrentCultureIgnoreCase))
                {
                    isFilterKeyDes = true;
                }
                else
                {
                    isFilterKeyDes = false;
                }
            }
          
        }

        private void ChangeFilterTitleValue(ChangeEventArgs args)
        {
            Filter.Filter = (string)args.Value;
            if (Filter.Filter.Contains("seen", StringComparison.CurrentCultureIgnoreCase))
            {
                isFilterKeyDes = true;
            }
            else
            {
                isFilterKeyDes = false;
            }
            // Re-renders first, so the label class reflects the new flag before the parent reacts.
            StateHasChanged();
            FilterChange();
        }

        private void ChangeFilterKeyValue(object value)
        {
            // Only stores the key and re-renders; OnFilterChanged is not raised here.
            Filter.FilterKey = (string)value;
            StateHasChanged();
        }

        private async void RemoveFilter()
        {
            await OnFilterRemoved.InvokeAsync(Filter);
        }

        private async void FilterChange()
        {
            await OnFilterChanged.InvokeAsync();
        }

        private string GetLabelClass()
        {
            // A true flag yields "label-disabled"; otherwise no class is added.
            return isFilterKeyDes ? "label-disabled" : "";
        }
    }
}
