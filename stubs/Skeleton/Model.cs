// SKELETON (owner: model helper) - empty declarations; delete each one as the real stand-in is written.
