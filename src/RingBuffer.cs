/// <summary>
/// Fixed-size circular queue with no locking, used here with one producer thread and one consumer
/// thread: Push moves only tail and Pop moves only head. One slot stays empty to tell full from
/// empty, so a buffer of size n holds n - 1 items (255 for sendQ, 511 for recvQ). Push returns
/// false when full, and Pop returns default when empty, which is null for the message classes.
/// </summary>
public class RingBuffer<T>
{

    private int head = 0;
    private int tail = 0;
    private int size = 0;
    private T[] buff;

    public RingBuffer(int size)
    {
        this.size = size;
        buff = new T[size];
    }

    // Return `true` if success
    public bool Push(T t)
    {
        bool isFull = (tail + 1) % size == head;

        if (isFull)
        {
            return false;
        }

        buff[tail] = t;
        tail = (tail + 1) % size;
        return true;
    }

    /* Pop */
    // Return default value if the queue is empty
    public T Pop()
    {
        if (head == tail)
        {
            return default(T);
        }

        T t = buff[head];
        head = (head + 1) % size;
        return t;
    }
}
