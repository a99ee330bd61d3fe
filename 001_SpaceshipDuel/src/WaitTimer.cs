/*
 * Accumulates the game time passed to IsElapsed and reports once each time the total reaches a
 * fixed interval; a timer that is not checked does not advance.
 */
namespace SpaceshipDuel
{
    public class WaitTimer
    {
        private double fElapseTime;
        private double fTimeSinceLastCheck;

        public WaitTimer(double fElapseTime)
        {
            this.fElapseTime = fElapseTime;
            this.fTimeSinceLastCheck = 0;
        }

        public bool IsElapsed(double fGameTime)
        {
            this.fTimeSinceLastCheck += fGameTime;
            if (this.fTimeSinceLastCheck >= this.fElapseTime)
            {
                // Restarting from zero drops any overshoot: with 0.8 s and steps of 1/60 s it
                // fires about every 48 checks, and one step longer than the interval still fires
                // only once.
                this.fTimeSinceLastCheck = 0.0f;
                return true;
            }
            return false;
        }

        public void Reset()
        {
            this.fTimeSinceLastCheck = 0.0f;
        }

        public double GetTimeSinceLastCheck()
        {
            return this.fTimeSinceLastCheck;
        }
    }
}
