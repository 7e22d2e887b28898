namespace FootBallnN
{
    /// <summary>
    /// Lobby task codes (ExecutenPacksnN.SendInLobbynN's switch); ClientnUNDP casts them to int.
    /// </summary>
    public enum ConstnN
    {
        GiveMeMyNameN = -25,
        ChatMessagenN = -24,
        ExitFromGamenN = -23,
        InGamenN = -22,
        RandomQuickGameN = -21,
        ExitFromNRoom = -20,
        AnsInGamenN = -19,
        ListGamenrsMessageN = -16,
        SendInviteN = -15,
        AnsInviteMessagen = -13,
        AcceptFromInviteN = -12,
        AcceptInvteInLobbyN = -11,
        GameWithFrienN = -9
    }
}
