/*
 * Delegate taking one Duel and returning nothing.
 */
using com.VelteRel.Duels.Data;

public delegate void AcceptCallbackDuel(Duel duel);
