-- The one table that KnowledgeBase.Data.KnowledgeBaseDataContext maps.
CREATE TABLE IF NOT EXISTS "Articles" (
    "Id" uuid PRIMARY KEY,
    "Title" text,
    "Body" text,
    "Author" text,
    "Tags" text,
    "DateCreated" timestamp NOT NULL
);
