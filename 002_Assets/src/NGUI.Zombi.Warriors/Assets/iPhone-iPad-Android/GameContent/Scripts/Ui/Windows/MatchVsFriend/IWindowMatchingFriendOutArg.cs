/*
 * Friend match window argument: a settable Hide action, the friend's id, and Decline.
 */
using System;

public interface IWindowMatchingFriendOutArg : IParameter
{
    Action Hide { get; set; }
    string FriendId { get; }

    void Decline();
}
