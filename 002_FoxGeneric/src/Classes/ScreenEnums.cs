using Fox.ORM;

namespace FoxGeneric.Classes
{
    /// <summary>
    /// The kinds of screen content, by the field type stored with it.
    /// </summary>
    public enum EControlTypes
    {
        Label = ScreenContentFieldType.Heading,
        TextBox = ScreenContentFieldType.Text,
        Date = ScreenContentFieldType.Date,
        RadioButton = ScreenContentFieldType.RadioButton,
        CheckBox = ScreenContentFieldType.Checkbox,
        Dropdown = ScreenContentFieldType.Dropdown,
        Button = ScreenContentFieldType.Button,
        Signature = ScreenContentFieldType.Signature,
        HTML = ScreenContentFieldType.HTML,
        ImageCapture = ScreenContentFieldType.Image,
        RadioCheckList = ScreenContentFieldType.RadioCheckList,
        TickCheckList = ScreenContentFieldType.TickCheckList
    }

    /// <summary>
    /// The content types that are scored from their ticked items.
    /// </summary>
    public enum FieldTypes
    {
        Checkbox = ScreenContentFieldType.Checkbox,
        CheckboxList = ScreenContentFieldType.TickCheckList
    }

    /// <summary>
    /// The stage a permit's screens are checked at: all its screens when it is made, or only its
    /// sign-on/sign-off screens.
    /// </summary>
    public enum EScreenStages
    {
        Validation = ScreenContentMandatoryStage.OnCreation,
        SignOnOff = 40
    }

    public enum EScreenTypes
    {
        SignOnOff = 81
    }

    /// <summary>
    /// The applications that may open a screen; a rule can test for one.
    /// </summary>
    public enum CallingApplications
    {
        AVMS = 101,
        Fleet = 102,
        TimeTrack = 103,
        LocalAuthority = 104
    }

    /// <summary>
    /// What the screens are being filled in for; a rule can test for it.
    /// </summary>
    public enum RuleProcesses
    {
        Checkin = 200,
        AuthoriseVisitPermit = 201,
        AuthoriseUserPermit = 202,
        AuthoriseCompanyPermit = 203,
        AuthoriseVisitCompanyPermit = 204,
        AuthoriseVisitCompanyUserPermit = 205
    }

    /// <summary>
    /// The tests of a screen rule: the screen's score (or the total so far) against the rule's
    /// value, or the calling application or process, which share those enums' numbers.
    /// </summary>
    public enum RuleSymbols
    {
        GreaterThan = 1,
        Equals = 2,
        LessThan = 3,
        GreaterThanIncludingAllPreviouslyFilledOutScreens = 4,
        EqualsIncludingAllPreviouslyFilledOutScreens = 5,
        LessThanIncludingAllPreviouslyFilledOutScreens = 6,
        CallingApplicationAVMS = CallingApplications.AVMS,
        CallingApplicationFleet = CallingApplications.Fleet,
        CallingApplicationTimeTrack = CallingApplications.TimeTrack,
        CallingApplicationLocalAuthority = CallingApplications.LocalAuthority,
        RuleProcessAuthoriseVisitPermit = RuleProcesses.AuthoriseVisitPermit,
        RuleProcessAuthoriseUserPermit = RuleProcesses.AuthoriseUserPermit,
        RuleProcessAuthoriseCompanyPermit = RuleProcesses.AuthoriseCompanyPermit,
        RuleProcessAuthoriseVisitCompanyPermit = RuleProcesses.AuthoriseVisitCompanyPermit,
        RuleProcessAuthoriseVisitCompanyUserPermit = RuleProcesses.AuthoriseVisitCompanyUserPermit
    }

    public enum RuleActions
    {
        GotoScreen = 1,
        Finish = 2,
        DisplayAuthorisationDialog = 3
    }
}
