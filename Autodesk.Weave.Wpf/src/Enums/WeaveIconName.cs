namespace Autodesk.Weave.Wpf.Enums
{

    /// <summary>
    /// General Icon names
    /// </summary>
    public enum WeaveIconName
    {
        /// <summary>
        /// Not Defined value
        /// </summary>
        None = 0,

        /// <summary>
        /// 16x16 Add Folder icon.
        /// </summary>
        AddFolderS = 1,

        /// <summary>
        /// 16x16 Add Member icon.
        /// </summary>
        AddMemberS = 2,

        /// <summary>
        /// 16x16 Add Page icon.
        /// </summary>
        AddPageS = 3,

        /// <summary>
        /// 16x16 Add icon.
        /// </summary>
        AddS = 4,

        /// <summary>
        /// 16x16 Alert icon.
        /// </summary>
        AlertS = 5,

        /// <summary>
        /// 16x16 Archive icon.
        /// </summary>
        ArchiveS = 6,

        /// <summary>
        /// 16x16 Area Post icon.
        /// </summary>
        AreaPostS = 7,

        /// <summary>
        /// 16x16 Attach icon.
        /// </summary>
        AttachS = 8,

        /// <summary>
        /// 16x16 Attachment icon.
        /// </summary>
        AttachmentS = 9,

        /// <summary>
        /// 16x16 Back icon.
        /// </summary>
        BackS = 10,

        /// <summary>
        /// 16x16 Bill Stack icon.
        /// </summary>
        BillStackS = 11,

        /// <summary>
        /// 16x16 Bookmark icon.
        /// </summary>
        BookmarkS = 12,

        /// <summary>
        /// 16x16 Calendar icon.
        /// </summary>
        CalendarS = 13,

        /// <summary>
        /// 16x16 Caret Down icon.
        /// </summary>
        CaretDownS = 14,

        /// <summary>
        /// 16x16 Caret Left icon.
        /// </summary>
        CaretLeftS = 15,

        /// <summary>
        /// 16x16 Caret Right icon.
        /// </summary>
        CaretRightS = 16,

        /// <summary>
        /// 16x16 Caret Up icon.
        /// </summary>
        CaretUpS = 17,

        /// <summary>
        /// 16x16 Cart Empty icon.
        /// </summary>
        CartEmptyS = 18,

        /// <summary>
        /// 16x16 Chat icon.
        /// </summary>
        ChatS = 19,

        /// <summary>
        /// 16x16 Checklist icon.
        /// </summary>
        ChecklistS = 20,

        /// <summary>
        /// 16x16 Checkmark icon.
        /// </summary>
        CheckmarkS = 21,

        /// <summary>
        /// 16x16 Clock icon.
        /// </summary>
        ClockS = 22,

        /// <summary>
        /// 16x16 Closed Captioning icon.
        /// </summary>
        ClosedCaptioningS = 23,

        /// <summary>
        /// 16x16 Cloud icon.
        /// </summary>
        CloudS = 24,

        /// <summary>
        /// 16x16 Collaboration icon.
        /// </summary>
        CollaborationS = 25,

        /// <summary>
        /// 16x16 Collapse Panel icon.
        /// </summary>
        CollapsePanelS = 26,

        /// <summary>
        /// 16x16 Comment icon.
        /// </summary>
        CommentS = 27,

        /// <summary>
        /// 16x16 Compare icon.
        /// </summary>
        CompareS = 28,

        /// <summary>
        /// 16x16 Complete icon.
        /// </summary>
        CompleteS = 29,

        /// <summary>
        /// 16x16 Copy icon.
        /// </summary>
        CopyS = 30,

        /// <summary>
        /// 16x16 CTA Arrow Right icon.
        /// </summary>
        CtaArrowRightS = 31,

        /// <summary>
        /// 16x16 Dashboard icon.
        /// </summary>
        DashboardS = 32,

        /// <summary>
        /// 16x16 Device Desktop icon.
        /// </summary>
        DeviceDesktopS = 33,

        /// <summary>
        /// 16x16 Devices icon.
        /// </summary>
        DevicesS = 34,

        /// <summary>
        /// 16x16 Document Management icon.
        /// </summary>
        DocumentManagementS = 35,

        /// <summary>
        /// 16x16 Down icon.
        /// </summary>
        DownS = 36,

        /// <summary>
        /// 16x16 Download icon.
        /// </summary>
        DownloadS = 37,

        /// <summary>
        /// 16x16 Edit Profile icon.
        /// </summary>
        EditProfileS = 38,

        /// <summary>
        /// 16x16 Error icon.
        /// </summary>
        ErrorS = 39,

        /// <summary>
        /// 16x16 Expand Panel icon.
        /// </summary>
        ExpandPanelS = 40,

        /// <summary>
        /// 16x16 Export Move icon.
        /// </summary>
        ExportMoveS = 41,

        /// <summary>
        /// 16x16 External icon.
        /// </summary>
        ExternalS = 42,

        /// <summary>
        /// 16x16 Favorite icon.
        /// </summary>
        FavoriteS = 43,

        /// <summary>
        /// 16x16 Featured icon.
        /// </summary>
        FeaturedS = 44,

        /// <summary>
        /// 16x16 Feedback icon.
        /// </summary>
        FeedbackS = 45,

        /// <summary>
        /// 16x16 Field icon.
        /// </summary>
        FieldS = 46,

        /// <summary>
        /// 16x16 File Assembly icon.
        /// </summary>
        FileAssemblyS = 47,

        /// <summary>
        /// 16x16 File Document icon.
        /// </summary>
        FileDocumentS = 48,

        /// <summary>
        /// 16x16 File Generic icon.
        /// </summary>
        FileGenericS = 49,

        /// <summary>
        /// 16x16 File Image icon.
        /// </summary>
        FileImageS = 50,

        /// <summary>
        /// 16x16 File Part icon.
        /// </summary>
        FilePartS = 51,

        /// <summary>
        /// 16x16 File Pdf icon.
        /// </summary>
        FilePdfS = 52,

        /// <summary>
        /// 16x16 File Presentation icon.
        /// </summary>
        FilePresentationS = 53,

        /// <summary>
        /// 16x16 File Spreadsheet icon.
        /// </summary>
        FileSpreadsheetS = 54,

        /// <summary>
        /// 16x16 File Zip icon.
        /// </summary>
        FileZipS = 55,

        /// <summary>
        /// 16x16 Filter Tokens icon.
        /// </summary>
        FilterTokensS = 56,

        /// <summary>
        /// 16x16 Filter icon.
        /// </summary>
        FilterS = 57,

        /// <summary>
        /// 16x16 Flag icon.
        /// </summary>
        FlagS = 58,

        /// <summary>
        /// 16x16 Folder Open icon.
        /// </summary>
        FolderOpenS = 59,

        /// <summary>
        /// 16x16 Folder icon.
        /// </summary>
        FolderS = 60,

        /// <summary>
        /// 16x16 Forums icon.
        /// </summary>
        ForumsS = 61,

        /// <summary>
        /// 16x16 Forward icon.
        /// </summary>
        ForwardS = 62,

        /// <summary>
        /// 16x16 Globe icon.
        /// </summary>
        GlobeS = 63,

        /// <summary>
        /// 16x16 Grid icon.
        /// </summary>
        GridS = 64,

        /// <summary>
        /// 16x16 Help icon.
        /// </summary>
        HelpS = 65,

        /// <summary>
        /// 16x16 Hidden icon.
        /// </summary>
        HiddenS = 66,

        /// <summary>
        /// 16x16 Hierarchy icon.
        /// </summary>
        HierarchyS = 67,

        /// <summary>
        /// 16x16 Home icon.
        /// </summary>
        HomeS = 68,

        /// <summary>
        /// 16x16 Import icon.
        /// </summary>
        ImportS = 69,

        /// <summary>
        /// 16x16 Inbox icon.
        /// </summary>
        InboxS = 70,

        /// <summary>
        /// 16x16 Info icon.
        /// </summary>
        InfoS = 71,

        /// <summary>
        /// 16x16 Item icon.
        /// </summary>
        ItemS = 72,

        /// <summary>
        /// 16x16 Link icon.
        /// </summary>
        LinkS = 73,

        /// <summary>
        /// 16x16 List icon.
        /// </summary>
        ListS = 74,

        /// <summary>
        /// 16x16 Location icon.
        /// </summary>
        LocationS = 75,

        /// <summary>
        /// 16x16 Lock icon.
        /// </summary>
        LockS = 76,

        /// <summary>
        /// 16x16 Mail icon.
        /// </summary>
        MailS = 77,

        /// <summary>
        /// 16x16 Manage Access icon.
        /// </summary>
        ManageAccessS = 78,

        /// <summary>
        /// 16x16 Maximize icon.
        /// </summary>
        MaximizeS = 79,

        /// <summary>
        /// 16x16 Mute icon.
        /// </summary>
        MuteS = 80,

        /// <summary>
        /// 16x16 Notification Off icon.
        /// </summary>
        NotificationOffS = 81,

        /// <summary>
        /// 16x16 Notification icon.
        /// </summary>
        NotificationS = 82,

        /// <summary>
        /// 16x16 Paste icon.
        /// </summary>
        PasteS = 83,

        /// <summary>
        /// 16x16 Permission Group icon.
        /// </summary>
        PermissionGroupS = 84,

        /// <summary>
        /// 16x16 Permission Individual icon.
        /// </summary>
        PermissionIndividualS = 85,

        /// <summary>
        /// 16x16 Pin icon.
        /// </summary>
        PinS = 86,

        /// <summary>
        /// 16x16 Playback Fast Forward icon.
        /// </summary>
        PlaybackFastForwardS = 87,

        /// <summary>
        /// 16x16 Playback Go To End icon.
        /// </summary>
        PlaybackGoToEndS = 88,

        /// <summary>
        /// 16x16 Playback Go To Start icon.
        /// </summary>
        PlaybackGoToStartS = 89,

        /// <summary>
        /// 16x16 Playback Loop icon.
        /// </summary>
        PlaybackLoopS = 90,

        /// <summary>
        /// 16x16 Playback Next icon.
        /// </summary>
        PlaybackNextS = 91,

        /// <summary>
        /// 16x16 Playback Pause icon.
        /// </summary>
        PlaybackPauseS = 92,

        /// <summary>
        /// 16x16 Playback Play icon.
        /// </summary>
        PlaybackPlayS = 93,

        /// <summary>
        /// 16x16 Playback Previous icon.
        /// </summary>
        PlaybackPreviousS = 94,

        /// <summary>
        /// 16x16 Playback Record icon.
        /// </summary>
        PlaybackRecordS = 95,

        /// <summary>
        /// 16x16 Playback Rewind icon.
        /// </summary>
        PlaybackRewindS = 96,

        /// <summary>
        /// 16x16 Playback Shuffle icon.
        /// </summary>
        PlaybackShuffleS = 97,

        /// <summary>
        /// 16x16 Print icon.
        /// </summary>
        PrintS = 98,

        /// <summary>
        /// 16x16 Products And Services icon.
        /// </summary>
        ProductsAndServicesS = 99,

        /// <summary>
        /// 16x16 Profile icon.
        /// </summary>
        ProfileS = 100,

        /// <summary>
        /// 16x16 Publish icon.
        /// </summary>
        PublishS = 101,

        /// <summary>
        /// 16x16 Quantities icon.
        /// </summary>
        QuantitiesS = 102,

        /// <summary>
        /// 16x16 Recommend icon.
        /// </summary>
        RecommendS = 103,

        /// <summary>
        /// 16x16 Redo icon.
        /// </summary>
        RedoS = 104,

        /// <summary>
        /// 16x16 Report icon.
        /// </summary>
        ReportS = 105,

        /// <summary>
        /// 16x16 Save icon.
        /// </summary>
        SaveS = 106,

        /// <summary>
        /// 16x16 Search icon.
        /// </summary>
        SearchS = 107,

        /// <summary>
        /// 16x16 Security icon.
        /// </summary>
        SecurityS = 108,

        /// <summary>
        /// 16x16 Select All icon.
        /// </summary>
        SelectAllS = 109,

        /// <summary>
        /// 16x16 Select None icon.
        /// </summary>
        SelectNoneS = 110,

        /// <summary>
        /// 16x16 Service icon.
        /// </summary>
        ServiceS = 111,

        /// <summary>
        /// 16x16 Settings icon.
        /// </summary>
        SettingsS = 112,

        /// <summary>
        /// 16x16 Share icon.
        /// </summary>
        ShareS = 113,

        /// <summary>
        /// 16x16 Social Blog icon.
        /// </summary>
        SocialBlogS = 114,

        /// <summary>
        /// 16x16 Social Facebook icon.
        /// </summary>
        SocialFacebookS = 115,

        /// <summary>
        /// 16x16 Social Linkedin icon.
        /// </summary>
        SocialLinkedinS = 116,

        /// <summary>
        /// 16x16 Social Twitter icon.
        /// </summary>
        SocialTwitterS = 117,

        /// <summary>
        /// 16x16 Social Youtube icon.
        /// </summary>
        SocialYoutubeS = 118,

        /// <summary>
        /// 16x16 Sort Arrow Ascending icon.
        /// </summary>
        SortArrowAscS = 119,

        /// <summary>
        /// 16x16 Sort Arrow Descending icon.
        /// </summary>
        SortArrowDescS = 120,

        /// <summary>
        /// 16x16 Sort icon.
        /// </summary>
        SortS = 121,

        /// <summary>
        /// 16x16 Support icon.
        /// </summary>
        SupportS = 122,

        /// <summary>
        /// 16x16 Survey Equipment icon.
        /// </summary>
        SurveyEquipmentS = 123,

        /// <summary>
        /// 16x16 Sync icon.
        /// </summary>
        SyncS = 124,

        /// <summary>
        /// 16x16 Tag icon.
        /// </summary>
        TagS = 125,

        /// <summary>
        /// 16x16 Trash icon.
        /// </summary>
        TrashS = 126,

        /// <summary>
        /// 16x16 Tree View icon.
        /// </summary>
        TreeViewS = 127,

        /// <summary>
        /// 16x16 Unavailable icon.
        /// </summary>
        UnavailableS = 128,

        /// <summary>
        /// 16x16 Undo icon.
        /// </summary>
        UndoS = 129,

        /// <summary>
        /// 16x16 Unlink icon.
        /// </summary>
        UnlinkS = 130,

        /// <summary>
        /// 16x16 Unlock icon.
        /// </summary>
        UnlockS = 131,

        /// <summary>
        /// 16x16 Unpin icon.
        /// </summary>
        UnpinS = 132,

        /// <summary>
        /// 16x16 Up icon.
        /// </summary>
        UpS = 133,

        /// <summary>
        /// 16x16 Upload icon.
        /// </summary>
        UploadS = 134,

        /// <summary>
        /// 16x16 User Inactive icon.
        /// </summary>
        UserInactiveS = 135,

        /// <summary>
        /// 16x16 Visible icon.
        /// </summary>
        VisibleS = 136,

        /// <summary>
        /// 16x16 Volume icon.
        /// </summary>
        VolumeS = 137,

        /// <summary>
        /// 16x16 Zoom In icon.
        /// </summary>
        ZoomInS = 138,

        /// <summary>
        /// 16x16 Zoom Out icon.
        /// </summary>
        ZoomOutS = 139,

        /// <summary>
        /// 24x24 Caret Down icon.
        /// </summary>
        CaretDownMUI = 140,

        /// <summary>
        /// 16x16 Caret Down icon.
        /// </summary>
        CaretDownSUI = 141,

        /// <summary>
        /// 12x12 Caret Down icon.
        /// </summary>
        CaretDownXSUI = 142,

        /// <summary>
        /// 24x24 Caret Left icon.
        /// </summary>
        CaretLeftMUI = 143,

        /// <summary>
        /// 16x16 Caret Left icon.
        /// </summary>
        CaretLeftSUI = 144,

        /// <summary>
        /// 12x12 Caret Left icon.
        /// </summary>
        CaretLeftXSUI = 145,

        /// <summary>
        /// 24x24 Caret Right icon.
        /// </summary>
        CaretRightMUI = 146,

        /// <summary>
        /// 16x16 Caret Right icon.
        /// </summary>
        CaretRightSUI = 147,

        /// <summary>
        /// 12x12 Caret Right icon.
        /// </summary>
        CaretRightXSUI = 148,

        /// <summary>
        /// 24x24 Caret Up icon.
        /// </summary>
        CaretUpMUI = 149,

        /// <summary>
        /// 16x16 Caret Up icon.
        /// </summary>
        CaretUpSUI = 150,

        /// <summary>
        /// 12x12 Caret Up icon.
        /// </summary>
        CaretUpXSUI = 151,

        /// <summary>
        /// 16x16 Checkmark icon.
        /// </summary>
        CheckmarkSUI = 152,

        /// <summary>
        /// 12x12 Checkmark icon.
        /// </summary>
        CheckmarkXSUI = 153,

        /// <summary>
        /// 24x24 Close icon.
        /// </summary>
        CloseLUI = 154,

        /// <summary>
        /// 24x24 Close icon.
        /// </summary>
        CloseMUI = 155,

        /// <summary>
        /// 16x16 Close icon.
        /// </summary>
        CloseSUI = 156,

        /// <summary>
        /// 12x12 Close icon.
        /// </summary>
        CloseXSUI = 157,

        /// <summary>
        /// 24x24 Hamburger Close icon.
        /// </summary>
        HamburgerCloseUI = 158,

        /// <summary>
        /// 24x24 Hamburger Default icon.
        /// </summary>
        HamburgerDefaultUI = 159,

        /// <summary>
        /// 16x16 Operator Minus icon.
        /// </summary>
        OperatorMinusSUI = 160,

        /// <summary>
        /// 16x16 Operator Plus icon.
        /// </summary>
        OperatorPlusSUI = 161,

        /// <summary>
        /// 12x12 Operator Plus icon.
        /// </summary>
        OperatorPlusXSUI = 162,


        /// <summary>
        /// 16x16 Billing icon.
        /// </summary>
        BillingS = 163,

        /// <summary>
        /// 16x16 Building icon.
        /// </summary>
        BuildingS = 164,


        /// <summary>
        /// 24x24 Placeholder icon.
        /// </summary>
        PlaceholderM = 165,

        /// <summary>
        /// 24x24 Info icon.
        /// </summary>
        InfoM = 166,

        /// <summary>
        /// 24x24 Complete icon.
        /// </summary>
        CompleteM = 167,

        /// <summary>
        /// 24x24 Alert icon.
        /// </summary>
        AlertM = 168,

        /// <summary>
        /// 24x24 Error icon.
        /// </summary>
        ErrorM = 169,

        /// <summary>
        /// 16x16 Cart Full icon.
        /// </summary>
        CartFullS = 170,

        /// <summary>
        /// 16x16 Device Mobile icon.
        /// </summary>
        DeviceMobileS = 171,

        /// <summary>
        /// 16x16 Device Tablet icon.
        /// </summary>
        DeviceTabletS = 172,

        /// <summary>
        /// 16x16 Edit icon.
        /// </summary>
        EditS = 173,

        /// <summary>
        /// 16x16 Education icon.
        /// </summary>
        EducationS = 174,

        /// <summary>
        /// 16x16 External Link icon.
        /// </summary>
        ExternalLinkS = 175,

        /// <summary>
        /// 16x16 File Audio icon.
        /// </summary>
        FileAudioS = 176,

        /// <summary>
        /// 16x16 File Video icon.
        /// </summary>
        FileVideoS = 177,

        /// <summary>
        /// 16x16 Graph icon.
        /// </summary>
        GraphS = 178,

        /// <summary>
        /// 16x16 Minimize icon.
        /// </summary>
        MinimizeS = 179,

        /// <summary>
        /// 16x16 More Vertical icon.
        /// </summary>
        MoreVerticalS = 180,

        /// <summary>
        /// 16x16 More icon.
        /// </summary>
        MoreS = 181,

        /// <summary>
        /// 16x16 Not Editable icon.
        /// </summary>
        NotEditableS = 182,

        /// <summary>
        /// 16x16 Online Viewers icon.
        /// </summary>
        OnlineViewersS = 183,

        /// <summary>
        /// 16x16 Photos icon.
        /// </summary>
        PhotosS = 184,

        /// <summary>
        /// 16x16 Placeholder icon.
        /// </summary>
        PlaceholderS = 185,

        /// <summary>
        /// 16x16 Playback Stop icon.
        /// </summary>
        PlaybackStopS = 186,

        /// <summary>
        /// 16x16 Project Management icon.
        /// </summary>
        ProjectManagementS = 187,

        /// <summary>
        /// 16x16 Properties icon.
        /// </summary>
        PropertiesS = 188,

        /// <summary>
        /// 16x16 SaveAs icon.
        /// </summary>
        SaveAsS = 189,

        /// <summary>
        /// 16x16 Social Instagram icon.
        /// </summary>
        SocialInstagramS = 190,

        /// <summary>
        /// 16x16 Social Wechat icon.
        /// </summary>
        SocialWechatS = 191,

        /// <summary>
        /// 16x16 Subscription icon.
        /// </summary>
        SubscriptionS = 192,

        /// <summary>
        /// 12x12 Operator Minus icon.
        /// </summary>
        OperatorMinusXSUI = 193,

        /// <summary>
        /// 16x16 Rename icon.
        /// </summary>
        RenameS = 194,

        /// <summary>
        /// 16x16 Data Refresh icon.
        /// </summary>
        DataRefreshS = 195
    }
}
