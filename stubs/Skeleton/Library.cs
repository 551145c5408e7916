// SKELETON (owner: library/data/device helper) - empty declarations; delete each one as the real stand-in is written.

