/*
 * Bet window contract on top of bidding: the bet with a change event, minimum, approve, disprove,
 * other offer, bid and Check.
 */
using System;

public interface IWindowMatchingBetArg : IBiddingArg
{
    event Action<int> OnChangedBet;

    int Bet { get; }

    void SetMinBet(int minBet);
    void ApproveBet();
    void DisproveBet();
    void OfferOtherBet();
    void SetBid(int betValue);
    bool Check();
}
