/*
 * Keeps the most recent soldering machine, board, envelope and soldering paste from loaded
 * measurements that match no entry in the application's master data. RememberRecentData checks
 * each component against the matching AppData collection through the private IsInMasterData
 * overloads, and it stores and flags only the ones that are named and unmatched. Reset clears all
 * four. AppData is looked up through ApplicationContextService on every access, so the check
 * always uses the current context's master data.
 */
namespace ThermoLogger.Configuration
{
    public class AppDataHistory
    {
        /// <summary>
        /// Not cached: each read asks ApplicationContextService again, so a replaced context takes
        /// effect at once.
        /// </summary>
        ApplicationContext _context
        {
            get { return ApplicationContextService.Get(); }
        }

        AppData AppData
        {
            get { return _context.AppData; }
        }

        SolderingMachine _recentSolderingMachine;
        public SolderingMachine RecentSolderingMachine
        {
            get { return _recentSolderingMachine; }
            private set { _recentSolderingMachine = value; }
        }

        Board _recentBoard;
        public Board RecentBoard
        {
            get { return _recentBoard; }
            private set { _recentBoard = value; }
        }

        Envelope _recentEnvelope;
        public Envelope RecentEnvelope
        {
            get { return _recentEnvelope; }
            private set { _recentEnvelope = value; }
        }

        SolderingPaste _recentSolderingPaste;
        public SolderingPaste RecentSolderingPaste
        {
            get { return _recentSolderingPaste; }
            private set { _recentSolderingPaste = value; }
        }

        /// <summary>
        /// A component that is unnamed or found in master data leaves the earlier remembered value
        /// in place; only Reset clears it. The stored object is the measurement's own, so setting
        /// IsNotInMasterData also marks that measurement's component. All four components must be
        /// non-null, since their Name is read.
        /// </summary>
        public void RememberRecentData(Domain.Measurement measurement)
        {
            if (!IsInMasterData(measurement.SolderingMachine) 
                && !string.IsNullOrEmpty(measurement.SolderingMachine.Name))
            {
                RecentSolderingMachine = measurement.SolderingMachine;
                RecentSolderingMachine.IsNotInMasterData = true;
            }

            if (!IsInMasterData(measurement.Board)
                && !string.IsNullOrEmpty(measurement.Board.Name))
            {
                RecentBoard = measurement.Board;
                RecentBoard.IsNotInMasterData = true;
            }

            if (!IsInMasterData(measurement.Envelope)
                && !string.IsNullOrEmpty(measurement.Envelope.Name))
            {
                RecentEnvelope = measurement.Envelope;
                RecentEnvelope.IsNotInMasterData = true;
            }

            if (!IsInMasterData(measurement.SolderingPaste)
                && !string.IsNullOrEmpty(measurement.SolderingPaste.Name))
            {
                RecentSolderingPaste = measurement.SolderingPaste;
                RecentSolderingPaste.IsNotInMasterData = true;
            }
        }

        public void Reset()
        {
            RecentSolderingMachine = null;
            RecentBoard = null;
            RecentEnvelope = null;
            RecentSolderingPaste = null;
        }

        /// <summary>
        /// Unlike the other overloads, this one has no empty-name check, so an unnamed paste is
        /// still compared; the caller's name check then keeps it from being remembered.
        /// </summary>
        private bool IsInMasterData(SolderingPaste paste)
        {
            foreach (var p in AppData.SolderingPastes.Values)
                if (paste.Equals(p))
                    return true;
            return false;
        }
        
        private bool IsInMasterData(Envelope envelope)
        {
            if (string.IsNullOrEmpty(envelope.Name))
                return false;

            foreach (var e in AppData.Envelopes.Values)
                if (envelope.Equals(e))
                    return true;
            return false;
        }

        private bool IsInMasterData(Board board)
        {
            if (string.IsNullOrEmpty(board.Name))
                return false;

            foreach (var b in AppData.Boards.Values)
                if (board.Equals(b))
                    return true;
            return false;
        }

        /// <summary>
        /// Matches by Equals, which for SolderingMachine compares Infotext, Name, Speed and Zones,
        /// so a machine named like a master entry but with another speed counts as not in master
        /// data.
        /// </summary>
        private bool IsInMasterData(SolderingMachine machine)
        {
            if (string.IsNullOrEmpty(machine.Name))
                return false;

            foreach (var m in AppData.SolderingMachines.Values)
                if (machine.Equals(m))
                    return true;
            return false;
        }
    }
}
