/*
 * Incoming friend battle contract: friend id, a settable Hide action, Accept and Decline.
 */
using System;

public interface IWindowMatchingFriendInArg : IParameter
{
    Action Hide { get; set; }
    string FriendId { get; }

    void Accept();
    void Decline();
}
