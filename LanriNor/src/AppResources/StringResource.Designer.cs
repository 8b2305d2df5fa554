namespace LanriNor.AppResources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResource() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LanriNor.AppResources.StringResource", global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(StringResource)).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AboutString {
            get {
                return ResourceManager.GetString("AboutString", resourceCulture);
            }
        }
        
        internal static string AboutViewHeaderString {
            get {
                return ResourceManager.GetString("AboutViewHeaderString", resourceCulture);
            }
        }
        
        internal static string AreasOfStudyString {
            get {
                return ResourceManager.GetString("AreasOfStudyString", resourceCulture);
            }
        }
        
        internal static string CancelString {
            get {
                return ResourceManager.GetString("CancelString", resourceCulture);
            }
        }
        
        internal static string ComingSoonString {
            get {
                return ResourceManager.GetString("ComingSoonString", resourceCulture);
            }
        }
        
        internal static string CorrectString {
            get {
                return ResourceManager.GetString("CorrectString", resourceCulture);
            }
        }
        
        internal static string DateOfBirthString {
            get {
                return ResourceManager.GetString("DateOfBirthString", resourceCulture);
            }
        }
        
        internal static string DefaultPage {
            get {
                return ResourceManager.GetString("DefaultPage", resourceCulture);
            }
        }
        
        internal static string DoYouLikeString {
            get {
                return ResourceManager.GetString("DoYouLikeString", resourceCulture);
            }
        }
        
        internal static string EducationLevelString {
            get {
                return ResourceManager.GetString("EducationLevelString", resourceCulture);
            }
        }
        
        internal static string EmailString {
            get {
                return ResourceManager.GetString("EmailString", resourceCulture);
            }
        }
        
        internal static string FeedbackString {
            get {
                return ResourceManager.GetString("FeedbackString", resourceCulture);
            }
        }
        
        internal static string FeedbackThankString {
            get {
                return ResourceManager.GetString("FeedbackThankString", resourceCulture);
            }
        }
        
        internal static string FirstNameString {
            get {
                return ResourceManager.GetString("FirstNameString", resourceCulture);
            }
        }
        
        internal static string FirstTryString {
            get {
                return ResourceManager.GetString("FirstTryString", resourceCulture);
            }
        }
        
        internal static string GenderString {
            get {
                return ResourceManager.GetString("GenderString", resourceCulture);
            }
        }
        
        internal static string GetFullString {
            get {
                return ResourceManager.GetString("GetFullString", resourceCulture);
            }
        }
        
        internal static string GetFullVersionString {
            get {
                return ResourceManager.GetString("GetFullVersionString", resourceCulture);
            }
        }
        
        internal static string GiveFeedbackString {
            get {
                return ResourceManager.GetString("GiveFeedbackString", resourceCulture);
            }
        }
        
        internal static string GlossaryString {
            get {
                return ResourceManager.GetString("GlossaryString", resourceCulture);
            }
        }
        
        internal static string HintHeader {
            get {
                return ResourceManager.GetString("HintHeader", resourceCulture);
            }
        }
        
        internal static string HintTextForWrongAnswer {
            get {
                return ResourceManager.GetString("HintTextForWrongAnswer", resourceCulture);
            }
        }
        
        internal static string HistoryHeaderString {
            get {
                return ResourceManager.GetString("HistoryHeaderString", resourceCulture);
            }
        }
        
        internal static string IconsPath {
            get {
                return ResourceManager.GetString("IconsPath", resourceCulture);
            }
        }
        
        internal static string LeaveAReviewString {
            get {
                return ResourceManager.GetString("LeaveAReviewString", resourceCulture);
            }
        }
        
        internal static string LikeString {
            get {
                return ResourceManager.GetString("LikeString", resourceCulture);
            }
        }
        
        internal static string LiteVersionHeader {
            get {
                return ResourceManager.GetString("LiteVersionHeader", resourceCulture);
            }
        }
        
        internal static string ManString {
            get {
                return ResourceManager.GetString("ManString", resourceCulture);
            }
        }
        
        internal static string MaybeLaterString {
            get {
                return ResourceManager.GetString("MaybeLaterString", resourceCulture);
            }
        }
        
        internal static string NextLevelString {
            get {
                return ResourceManager.GetString("NextLevelString", resourceCulture);
            }
        }
        
        internal static string NextTopicString {
            get {
                return ResourceManager.GetString("NextTopicString", resourceCulture);
            }
        }
        
        internal static string NotStudingString {
            get {
                return ResourceManager.GetString("NotStudingString", resourceCulture);
            }
        }
        
        internal static string OtherString {
            get {
                return ResourceManager.GetString("OtherString", resourceCulture);
            }
        }
        
        internal static string PagesPath {
            get {
                return ResourceManager.GetString("PagesPath", resourceCulture);
            }
        }
        
        internal static string PaymentPolicyString {
            get {
                return ResourceManager.GetString("PaymentPolicyString", resourceCulture);
            }
        }
        
        internal static string PrimaryString {
            get {
                return ResourceManager.GetString("PrimaryString", resourceCulture);
            }
        }
        
        internal static string PrivacyPolicyString {
            get {
                return ResourceManager.GetString("PrivacyPolicyString", resourceCulture);
            }
        }
        
        internal static string ProblemPolicyString {
            get {
                return ResourceManager.GetString("ProblemPolicyString", resourceCulture);
            }
        }
        
        internal static string ProblemSubjectString {
            get {
                return ResourceManager.GetString("ProblemSubjectString", resourceCulture);
            }
        }
        
        internal static string QuestionReviewNoteString {
            get {
                return ResourceManager.GetString("QuestionReviewNoteString", resourceCulture);
            }
        }
        
        internal static string ResultHeaderString {
            get {
                return ResourceManager.GetString("ResultHeaderString", resourceCulture);
            }
        }
        
        internal static string Review1String {
            get {
                return ResourceManager.GetString("Review1String", resourceCulture);
            }
        }
        
        internal static string Review2DroidString {
            get {
                return ResourceManager.GetString("Review2DroidString", resourceCulture);
            }
        }
        
        internal static string Review2IOSString {
            get {
                return ResourceManager.GetString("Review2IOSString", resourceCulture);
            }
        }
        
        internal static string SaveString {
            get {
                return ResourceManager.GetString("SaveString", resourceCulture);
            }
        }
        
        internal static string SearchPlaceholderString {
            get {
                return ResourceManager.GetString("SearchPlaceholderString", resourceCulture);
            }
        }
        
        internal static string SecondaryString {
            get {
                return ResourceManager.GetString("SecondaryString", resourceCulture);
            }
        }
        
        internal static string SecondTryString {
            get {
                return ResourceManager.GetString("SecondTryString", resourceCulture);
            }
        }
        
        internal static string SelectALevelString {
            get {
                return ResourceManager.GetString("SelectALevelString", resourceCulture);
            }
        }
        
        internal static string SuccessRateString {
            get {
                return ResourceManager.GetString("SuccessRateString", resourceCulture);
            }
        }
        
        internal static string SuggestionString {
            get {
                return ResourceManager.GetString("SuggestionString", resourceCulture);
            }
        }
        
        internal static string SuggestionSubjectString {
            get {
                return ResourceManager.GetString("SuggestionSubjectString", resourceCulture);
            }
        }
        
        internal static string SurnameString {
            get {
                return ResourceManager.GetString("SurnameString", resourceCulture);
            }
        }
        
        internal static string TermsOfServiceString {
            get {
                return ResourceManager.GetString("TermsOfServiceString", resourceCulture);
            }
        }
        
        internal static string TertiaryString {
            get {
                return ResourceManager.GetString("TertiaryString", resourceCulture);
            }
        }
        
        internal static string TextToShare {
            get {
                return ResourceManager.GetString("TextToShare", resourceCulture);
            }
        }
        
        internal static string VisitHelpString {
            get {
                return ResourceManager.GetString("VisitHelpString", resourceCulture);
            }
        }
        
        internal static string WomanString {
            get {
                return ResourceManager.GetString("WomanString", resourceCulture);
            }
        }
        
        internal static string WordNotFoundString {
            get {
                return ResourceManager.GetString("WordNotFoundString", resourceCulture);
            }
        }
        
        internal static string YouAcirrecrString {
            get {
                return ResourceManager.GetString("YouAcirrecrString", resourceCulture);
            }
        }
        
        internal static string YouAreCorrectReplaceString {
            get {
                return ResourceManager.GetString("YouAreCorrectReplaceString", resourceCulture);
            }
        }
        
        internal static string YourAccountString {
            get {
                return ResourceManager.GetString("YourAccountString", resourceCulture);
            }
        }
    }
}
