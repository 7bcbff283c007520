/*
 * Gives each standard work type two image keys: a Normal one and a Focus one, named after the
 * matching member of WellKnownWorkTypeIds. Normal keys end in 1 or 1B and Focus keys end in 2 or
 * 2B, so the two states of one picture differ only in that digit. Some work types share keys, so a
 * key cannot be turned back into a single work type.
 */
namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Holds 48 pairs, one for every member of WellKnownWorkTypeIds. Adding a work type there means
    /// adding a Normal and Focus pair here, so the two lists stay aligned by name.
    /// </summary>
    public static class WellKnownWorkTypeImageIds
    {
        /// <summary>
        /// All six leave and break types share IDB_PAUSE1 and IDB_PAUSE2: annual leave, break,
        /// flexitime, planned break, sick leave and special leave. They therefore show the same
        /// picture, and giving one its own picture means changing only that type's pair.
        /// LunchBreak, although a break, has keys of its own.
        /// </summary>
        public const string AnnualLeaveNormal = "IDB_PAUSE1";
        public const string AnnualLeaveFocus = "IDB_PAUSE2";
        public const string BreakNormal = "IDB_PAUSE1";
        public const string BreakFocus = "IDB_PAUSE2";
        public const string FlexitimeNormal = "IDB_PAUSE1";
        public const string FlexitimeFocus = "IDB_PAUSE2";
        /// <summary>
        /// Open has its own key pair, unlike the leave and break types around it.
        /// </summary>
        public const string OpenNormal = "IDB_OPEN1";
        public const string OpenFocus = "IDB_OPEN2";
        public const string PlannedBreakNormal = "IDB_PAUSE1";
        public const string PlannedBreakFocus = "IDB_PAUSE2";
        public const string SickLeaveNormal = "IDB_PAUSE1";
        public const string SickLeaveFocus = "IDB_PAUSE2";
        public const string SpecialLeaveNormal = "IDB_PAUSE1";
        public const string SpecialLeaveFocus = "IDB_PAUSE2";
        /// <summary>
        /// AppraisalInterview uses the plain interview keys. JobInterview below adds a B suffix to
        /// the same base name, so the two stay distinct keys.
        /// </summary>
        public const string AppraisalInterviewNormal = "IDB_INTERVIEW1";
        public const string AppraisalInterviewFocus = "IDB_INTERVIEW2";
        public const string ChatNormal = "IDB_TALK1";
        public const string ChatFocus = "IDB_TALK2";
        public const string ConferenceNormal = "IDB_CONFERENCE1";
        public const string ConferenceFocus = "IDB_CONFERENCE2";
        public const string CostAndEffortEstimationNormal = "IDB_ESTIMATION1";
        public const string CostAndEffortEstimationFocus = "IDB_ESTIMATION2";
        public const string CustomerCareNormal = "IDB_CUSTOMERCARE1";
        public const string CustomerCareFocus = "IDB_CUSTOMERCARE2";
        public const string DebuggingNormal = "IDB_DEBUGGING1";
        public const string DebuggingFocus = "IDB_DEBUGGING2";
        /// <summary>
        /// Demo takes the B variants of the demo keys, while DemoPreparation uses the plain ones,
        /// so the two related types get separate keys.
        /// </summary>
        public const string DemoNormal = "IDB_DEMO1B";
        public const string DemoFocus = "IDB_DEMO2B";
        public const string DemoPreparationNormal = "IDB_DEMO1";
        public const string DemoPreparationFocus = "IDB_DEMO2";
        public const string DepartmentMeetingNormal = "IDB_DEPMEETING1";
        public const string DepartmentMeetingFocus = "IDB_DEPMEETING2";
        public const string DesignNormal = "IDB_DESIGN1";
        public const string DesignFocus = "IDB_DESIGN2";
        public const string DevelopmentNormal = "IDB_CODING1";
        public const string DevelopmentFocus = "IDB_CODING2";
        public const string DocumentationNormal = "IDB_DOCU1";
        public const string DocumentationFocus = "IDB_DOCU2";
        public const string DrinkNormal = "IDB_COFFEE1";
        public const string DrinkFocus = "IDB_COFFEE2";
        public const string EmailNormal = "IDB_MAIL1";
        public const string EmailFocus = "IDB_MAIL2";
        public const string EvaluationNormal = "IDB_EVALUATION1";
        public const string EvaluationFocus = "IDB_EVALUATION2";
        public const string FairNormal = "IDB_FAIR1";
        public const string FairFocus = "IDB_FAIR2";
        public const string HappyHourNormal = "IDB_HAPPYHOUR1";
        public const string HappyHourFocus = "IDB_HAPPYHOUR2";
        public const string InstallationNormal = "IDB_INSTALL1";
        public const string InstallationFocus = "IDB_INSTALL2";
        public const string IntegrationNormal = "IDB_INTEGRATION1";
        public const string IntegrationFocus = "IDB_INTEGRATION2";
        public const string JobInterviewNormal = "IDB_INTERVIEW1B";
        public const string JobInterviewFocus = "IDB_INTERVIEW2B";
        public const string LunchBreakNormal = "IDB_LUNCH1";
        public const string LunchBreakFocus = "IDB_LUNCH2";
        public const string MoveNormal = "IDB_MOVING1";
        public const string MoveFocus = "IDB_MOVING2";
        public const string OrganizationNormal = "IDB_ORGANIZATION1";
        public const string OrganizationFocus = "IDB_ORGANIZATION2";
        public const string ProcessImprovementNormal = "IDB_IMPROVEMENT1";
        public const string ProcessImprovementFocus = "IDB_IMPROVEMENT2";
        public const string ProjectManagementNormal = "IDB_PROJECTMANAGEMENT1";
        public const string ProjectManagementFocus = "IDB_PROJECTMANAGEMENT2";
        public const string ReviewNormal = "IDB_REVIEW1";
        public const string ReviewFocus = "IDB_REVIEW2";
        public const string SearchNormal = "IDB_SEARCH1";
        public const string SearchFocus = "IDB_SEARCH2";
        public const string StaffMeetingNormal = "IDB_MEETING1";
        public const string StaffMeetingFocus = "IDB_MEETING2";
        public const string SupportNormal = "IDB_SUPPORT1";
        public const string SupportFocus = "IDB_SUPPORT2";
        /// <summary>
        /// SurfingBusiness and SurfingPrivate share one pair, so the business and private kinds
        /// cannot be told apart by image.
        /// </summary>
        public const string SurfingBusinessNormal = "IDB_SURFING1";
        public const string SurfingBusinessFocus = "IDB_SURFING2";
        public const string SurfingPrivateNormal = "IDB_SURFING1";
        public const string SurfingPrivateFocus = "IDB_SURFING2";
        public const string TeamMeetingNormal = "IDB_TEAMMEETING1";
        public const string TeamMeetingFocus = "IDB_TEAMMEETING2";
        public const string TechnicalMeetingNormal = "IDB_TECHMEETING1";
        public const string TechnicalMeetingFocus = "IDB_TECHMEETING2";
        public const string TechnicalProblemNormal = "IDB_TECHPROB1";
        public const string TechnicalProblemFocus = "IDB_TECHPROB2";
        public const string TestNormal = "IDB_TEST1";
        public const string TestFocus = "IDB_TEST2";
        public const string TestPlanNormal = "IDB_TESTPLAN1";
        public const string TestPlanFocus = "IDB_TESTPLAN2";
        /// <summary>
        /// TimeTracking is the only work type that uses the clock keys.
        /// </summary>
        public const string TimeTrackingNormal = "IDB_CLOCK1";
        public const string TimeTrackingFocus = "IDB_CLOCK2";
        public const string ToiletNormal = "IDB_TOILET1";
        public const string ToiletFocus = "IDB_TOILET2";
        public const string TrainingNormal = "IDB_EDUCATION1";
        public const string TrainingFocus = "IDB_EDUCATION2";
        public const string TravelNormal = "IDB_TRAVEL1";
        public const string TravelFocus = "IDB_TRAVEL2";
        public const string WorkshopNormal = "IDB_WORKSHOP1";
        public const string WorkshopFocus = "IDB_WORKSHOP2";
    }
}
