    using System;
    using System.Runtime.InteropServices;

    //Search levels: Max level for computer = 2, Min level for human player = 1
    enum eMMLevel
    {
        MIN = 1,
        MAX = 2
    }

    //What a board cell holds, 0 when empty
    enum ePlayerChoice
    {
        User = 1,
        Computer = 2
    }

    //A node of the move tree: slot 0 holds the address of the node's board,
    //slots 1 to 7 the addresses of the children for columns 0 to 6, or 0
    unsafe struct PossibleMove
    {
        public fixed int slot[8];
    }

    unsafe partial class Board
    {
        //Column and row steps of the eight directions
        static int[] stepColumn = { 1, 1, 0, -1, -1, -1, 0, 1 };
        static int[] stepRow = { 0, 1, 1, 1, 0, -1, -1, -1 };

        //The slots are ints, so every node and its board come from one block
        //below 2 GiB, handed out in order; it holds a tree of depth 4
        const int nodeBytes = 32 + 7 * 8 + 7 * 6 * 4;
        const int blockBytes = 2801 * nodeBytes;
        static byte* block = null;
        static int blockUsed = 0;

        [DllImport("libc")]
        static extern IntPtr mmap(IntPtr addr, IntPtr length, int prot, int flags, int fd, IntPtr offset);

        //Copies the board, drops the piece of the side that has just moved in
        //column (9 is the root, no move), and builds a child for each column
        //with room while depth > 0
        public PossibleMove* BuildTree(int** board, int column, int depth, int mm)
        {
            int i, j, p;

            if (column == 9)
            {
                //PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS, with a low hint
                if (block == null)
                {
                    block = (byte*)mmap((IntPtr)0x20000000, (IntPtr)blockBytes, 3, 0x22, -1, IntPtr.Zero);
                }
                blockUsed = 0;
            }
            PossibleMove* node = (PossibleMove*)(block + blockUsed);
            int** copy = (int**)(block + blockUsed + 32);
            int* cells = (int*)(block + blockUsed + 32 + 7 * 8);
            blockUsed += nodeBytes;

            for (i = 0; i < 7; i++)
            {
                copy[i] = cells + i * 6;
                for (j = 0; j < 6; j++)
                {
                    copy[i][j] = board[i][j];
                }
            }
            if (column != 9)
            {
                //MIN searches the user's reply, so the computer has just moved
                if (mm == (int)eMMLevel.MIN)
                {
                    DropPiece(copy, column, (int)ePlayerChoice.Computer);
                }
                else
                {
                    DropPiece(copy, column, (int)ePlayerChoice.User);
                }
            }
            node->slot[0] = (int)copy;

            //The children are built at the opposite level
            if (mm == (int)eMMLevel.MAX)
            {
                p = (int)eMMLevel.MIN;
            }
            else
            {
                p = (int)eMMLevel.MAX;
            }
            for (i = 0; i < 7; i++)
            {
                node->slot[i + 1] = 0;
                if (depth > 0 && copy[i][5] == 0)
                {
                    node->slot[i + 1] = (int)BuildTree(copy, i, depth - 1, p);
                }
            }
            return node;
        }

        //Puts player's piece into the lowest empty cell of column
        static void DropPiece(int** board, int column, int player)
        {
            int row = 0;
            while (board[column][row] != 0)
            {
                row++;
            }
            board[column][row] = player;
        }

        //True while the top cell of the column is empty
        public bool CanPlayColumn(int column)
        {
            return gameboard[column][5] == 0;
        }

        //Walks four cells from (column, row) in direction over the board at the
        //address state. count carries player's pieces, steps the cells walked.
        //Returns 1 for three of player's pieces and one empty cell, else 0.
        public int CheckForThreats(int player, int count, int steps, int direction, int column, int row, int state)
        {
            if (steps == 4)
            {
                if (count == 3)
                {
                    return 1;
                }
                return 0;
            }
            //Off the board
            if (column < 0 || column > 6 || row < 0 || row > 5)
            {
                return 0;
            }
            int cell = ((int**)state)[column][row];
            if (cell == player)
            {
                count++;
            }
            else if (cell != 0)
            {
                //Blocked by the other side
                return 0;
            }
            return CheckForThreats(player, count, steps + 1, direction, column + stepColumn[direction], row + stepRow[direction], state);
        }
    }
